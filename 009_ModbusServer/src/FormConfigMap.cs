/*
 * Dialog that edits four address-to-tag maps, one for each of the functions FN01 to FN04, stored
 * in FormMain.arrayMap01 to arrayMap04. On load each shared list is copied into a private working
 * list, and all edits touch only the copies. OK rejects duplicate addresses, sorts the copies, and
 * writes them back under a lock on each shared list; Cancel drops them. The radio buttons choose
 * which working list the ListView shows, and row i always mirrors element i of that list, which
 * Delete, DialogToItem and ItemToDialog rely on. Two flags stop control events from writing into
 * items while the dialog itself is filling controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Galvefen;
using Galvefen.Scada;


namespace ModbusServer
{
    public class FormConfigMap : Form
    {
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.RadioButton radioButtonFN01;
        private System.Windows.Forms.RadioButton radioButtonFN02;
        private System.Windows.Forms.RadioButton radioButtonFN03;
        private System.Windows.Forms.RadioButton radioButtonFN04;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.NumericUpDown numericUpDownAddress;
        private System.Windows.Forms.ComboBox comboBoxData;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Static, so the chosen function survives between dialog instances; it holds 0 to 3 for
        /// FN01 to FN04, unlike GetFn's 1 to 4.
        /// </summary>
        static int nSaveRadioFn = 3;

        /// <summary>
        /// Working copies for FN01 to FN04; they reach FormMain only when OK passes validation.
        /// </summary>
        List<MapItem> tempMap01 = new List<MapItem>();
        List<MapItem> tempMap02 = new List<MapItem>();
        List<MapItem> tempMap03 = new List<MapItem>();
        List<MapItem> tempMap04 = new List<MapItem>();

        /// <summary>
        /// True while Load copies and fills, so DialogToItem writes nothing back.
        /// </summary>
        bool bPageLoading = false;
        /// <summary>
        /// True while ItemToDialog sets the editors, so their change events don't call
        /// DialogToItem.
        /// </summary>
        bool bDialogUpdating = false;

        private System.ComponentModel.IContainer components = null;
        //================================================================================
        public FormConfigMap()
        {
            InitializeComponent();
        }
        //================================================================================
        void CopyArray(List<MapItem> target, List<MapItem> source)
        {
            // Clears the target, then adds a new MapItem for each source entry with address, tag
            // and data_type copied one by one. Edits to target items therefore don't reach the
            // source items.
            target.Clear();
            MapItem mi;
            for (int i = 0; i < source.Count; i++)
            {
                
                mi = new MapItem();
                mi.address = source[i].address;
                mi.tag = source[i].tag;
                mi.data_type = source[i].data_type;
                target.Add(mi);
            }
        }
        //================================================================================
        int GetFn()
        {
            // Returns 1 to 4 for the checked radio button, or 0 if none is checked.
            int fn = 0;
        
            if (radioButtonFN01.Checked) fn = 1;
            else if (radioButtonFN02.Checked) fn = 2;
            else if (radioButtonFN03.Checked) fn = 3;
            else if (radioButtonFN04.Checked) fn = 4;

            return fn;
        }
        //================================================================================
        List<MapItem> GetArray(int fn)
        {
           
            // Any fn outside 1 to 4 yields null, which DialogToItem and ItemToDialog check for.
            List<MapItem> array = null;

            if (fn == 1) array = tempMap01;
            else if (fn == 2) array = tempMap02;
            else if (fn == 3) array = tempMap03;
            else if (fn == 4) array = tempMap04;

            return array;
        }
        //================================================================================
        void ChangeListViewItem(ListViewItem lvi, MapItem mi)
        {
            // Expects a row with three subitems, where index 0 is the row's own text.
            lvi.SubItems[0].Text = mi.address.ToString();
            lvi.SubItems[1].Text = mi.tag;
            // Type 1 shows as "FLOAT"; any other value shows an empty cell.
            lvi.SubItems[2].Text = (mi.data_type == 1) ? "FLOAT" : "";
        }
        //================================================================================
        void FillList()
        {
            // Rebuilds every row in list order, so row indices match list indices.
            int fn = GetFn();
            List<MapItem> array = GetArray(fn);

            listView1.Items.Clear();
            MapItem mi;
            ListViewItem lvi;
            for (int i = 0; i < array.Count; i++)
            {
                mi = array[i];
                lvi = new ListViewItem("");
                lvi.SubItems.Add("");
                lvi.SubItems.Add("");
                ChangeListViewItem(lvi, mi);
                listView1.Items.Add(lvi);
            }
        }
        //================================================================================
       
        private void FormConfigMap_Load(object sender, EventArgs e)
        {
            // Changing Checked raises CheckedChanged, which may call FillList while the working
            // lists are still empty; the FillList below shows the real rows.
            radioButtonFN01.Checked = (nSaveRadioFn == 0);
            radioButtonFN02.Checked = (nSaveRadioFn == 1);
            radioButtonFN03.Checked = (nSaveRadioFn == 2);
            radioButtonFN04.Checked = (nSaveRadioFn == 3);

            // Set before copying so that events raised during the fill can't edit items.
            bPageLoading = true;

            CopyArray(tempMap01, FormMain.arrayMap01);
            CopyArray(tempMap02, FormMain.arrayMap02);
            CopyArray(tempMap03, FormMain.arrayMap03);
            CopyArray(tempMap04, FormMain.arrayMap04);
         
            FillList();

            bPageLoading = false;
        }
        //================================================================================
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            string tag, sub;
            // The new entry is built only if tag selection returns OK.
            if (SelectTag.SelectAll(out tag, out sub) == DialogResult.OK)
            {
                int fn = GetFn();
                List<MapItem> array = GetArray(fn);

                MapItem mi = new MapItem();
                mi.address = ConvertTool.ToInt32(numericUpDownAddress.Value);
                mi.tag = tag;
                // Matches on the combo text here, while DialogToItem uses SelectedIndex; both
                // treat FLOAT as type 1.
                mi.data_type = (comboBoxData.Text == "FLOAT") ? (byte)1 : (byte)0;
               

                ListViewItem lvi = new ListViewItem("");
                lvi.SubItems.Add("");
                lvi.SubItems.Add("");
                ChangeListViewItem(lvi, mi);

                // The entry is appended to the list and to the rows together, keeping index i the
                // same in both.
                array.Add(mi);
                listView1.Items.Add(lvi);
                // Selecting the new row raises SelectedIndexChanged, and ItemToDialog loads its
                // values into the editors.
                lvi.Selected = true;
            }
        }
        //================================================================================
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so the first selected index is the only one.
            if (listView1.SelectedIndices.Count == 0) return;
            int index = listView1.SelectedIndices[0];

            // Row index and list index match, as in DialogToItem.
            GetArray(GetFn()).RemoveAt(index);
            // Removed from the row list at the same index so the two stay aligned.
            listView1.Items.RemoveAt(index);
        }
        //================================================================================
        bool CheckArray(List<MapItem> array, int fn)
        {
            // Compares every pair in the list. Addresses 10, 20, 10 match at i=0, j=2 and report
            // address 10; only the first duplicate found is shown.
            int i, j;
            string stemp;
            for (i = 0; i < array.Count; i++)
            {
                for (j = i + 1; j < array.Count; j++)
                {
                    if(array[i].address == array[j].address)
                    {
                        // The format {0:00} pads the function number, so fn 3 shows as FN03.
                        stemp = string.Format("FN{0:00} 에서 같은 Address:{1} 를 사용하고 있습니다.", fn, array[i].address);
                        MessageBox.Show(stemp, "Address 중복사용");
                        return false;
                    }
                }
            }
            return true;
        }
        //================================================================================
        private void buttonOK_Click(object sender, EventArgs e)
        {
            
            // All four lists are checked before any is written back, so a duplicate in FN04 leaves
            // every shared list unchanged.
            if (CheckArray(tempMap01, 1) == false) return;
            if (CheckArray(tempMap02, 2) == false) return;
            if (CheckArray(tempMap03, 3) == false) return;
            if (CheckArray(tempMap04, 4) == false) return;


            // Sorting relies on MapItem's own ordering.
            tempMap01.Sort();
            tempMap02.Sort();
            tempMap03.Sort();
            tempMap04.Sort();


            // Each clear-and-refill holds that list's lock, which excludes any other code locking
            // the same list object.
            lock (FormMain.arrayMap01) { CopyArray(FormMain.arrayMap01, tempMap01); }
            lock (FormMain.arrayMap02) { CopyArray(FormMain.arrayMap02, tempMap02); }
            lock (FormMain.arrayMap03) { CopyArray(FormMain.arrayMap03, tempMap03); }
            lock (FormMain.arrayMap04) { CopyArray(FormMain.arrayMap04, tempMap04); }
        

            // Stores the selection as 0 to 3 for the next Load, falling back to FN04.
            if (radioButtonFN01.Checked) nSaveRadioFn = 0;
            else if (radioButtonFN02.Checked) nSaveRadioFn = 1;
            else if (radioButtonFN03.Checked) nSaveRadioFn = 2;
            else if (radioButtonFN04.Checked) nSaveRadioFn = 3;
            else nSaveRadioFn = 3;

            DialogResult = DialogResult.OK;
            Close();

            
        }
        //================================================================================
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        //================================================================================
        private void radioButtonFN01_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button losing the check and the one gaining it, so
            // a switch may refill the list twice; GetFn reads the new state each time.
            FillList();
        }
        //================================================================================
        private void radioButtonFN02_CheckedChanged(object sender, EventArgs e)
        {
            FillList();
        }
        //================================================================================
        private void radioButtonFN03_CheckedChanged(object sender, EventArgs e)
        {
            FillList();
        }
        //================================================================================
        private void radioButtonFN04_CheckedChanged(object sender, EventArgs e)
        {
            FillList();
        }
        //================================================================================
        void DialogToItem()
        {
            // Copies the editor values into the selected item and refreshes its row; the tag stays
            // unchanged.
            if (bPageLoading) return;
            if (listView1.SelectedIndices.Count == 0) return;
            int index = listView1.SelectedIndices[0];

            int fn = GetFn();
            List<MapItem> array = GetArray(fn);
            if (array == null) return;

            MapItem mi = array[index];

            mi.address = ConvertTool.ToInt32(numericUpDownAddress.Value);
           
            // Combo items are WORD then FLOAT, so index 1 means type 1; any other index, including
            // -1, means 0.
            mi.data_type = (comboBoxData.SelectedIndex == 1) ? (byte)1 : (byte)0;
          

            ChangeListViewItem(listView1.Items[index], mi);
        }
        //================================================================================
        private void numericUpDownAddress_ValueChanged(object sender, EventArgs e)
        {
            // Without this guard, setting the address in ItemToDialog would write the old combo
            // type into the newly selected item before its own type is loaded.
            if (bDialogUpdating) return;
            DialogToItem();
        }
        //================================================================================
        private void comboBoxData_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bDialogUpdating) return;
            DialogToItem();
        }
        //================================================================================
        void ItemToDialog()
        {
            // Returns without changes when the selection is cleared, which also raises
            // SelectedIndexChanged.
            if (listView1.SelectedIndices.Count == 0) return;
            int index = listView1.SelectedIndices[0];

            int fn = GetFn();
            List<MapItem> array = GetArray(fn);
            if (array == null) return;

            MapItem mi = array[index];

            bDialogUpdating = true;
            // Address must lie between the control's Minimum and Maximum (0 to 9999); otherwise
            // NumericUpDown throws ArgumentOutOfRangeException.
            numericUpDownAddress.Value = mi.address;
            // data_type is used directly as the combo index, so it must be 0 or 1 to name an item.
            comboBoxData.SelectedIndex = mi.data_type;
            
            bDialogUpdating = false;
        }
        //================================================================================
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every selection change, including rows selected by buttonAdd.
            ItemToDialog();
        }
        //================================================================================
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //================================================================================
        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.radioButtonFN01 = new System.Windows.Forms.RadioButton();
            this.radioButtonFN02 = new System.Windows.Forms.RadioButton();
            this.radioButtonFN03 = new System.Windows.Forms.RadioButton();
            this.radioButtonFN04 = new System.Windows.Forms.RadioButton();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.numericUpDownAddress = new System.Windows.Forms.NumericUpDown();
            this.comboBoxData = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // listView1
            //
            this.listView1.Columns.Add(this.columnHeader1);
            this.listView1.Columns.Add(this.columnHeader2);
            this.listView1.Columns.Add(this.columnHeader3);
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(20, 58);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(515, 258);
            this.listView1.TabIndex = 0;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(listView1_SelectedIndexChanged);
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "Address";
            this.columnHeader1.Width = 79;
            //
            // columnHeader2
            //
            this.columnHeader2.Text = "Tag";
            this.columnHeader2.Width = 313;
            //
            // columnHeader3
            //
            this.columnHeader3.Text = "Type";
            this.columnHeader3.Width = 88;
            //
            // radioButtonFN01
            //
            this.radioButtonFN01.Location = new System.Drawing.Point(20, 20);
            this.radioButtonFN01.Name = "radioButtonFN01";
            this.radioButtonFN01.Size = new System.Drawing.Size(70, 20);
            this.radioButtonFN01.TabIndex = 1;
            this.radioButtonFN01.TabStop = false;
            this.radioButtonFN01.Text = "FN01";
            this.radioButtonFN01.CheckedChanged += new System.EventHandler(radioButtonFN01_CheckedChanged);
            //
            // radioButtonFN02
            //
            this.radioButtonFN02.Location = new System.Drawing.Point(96, 20);
            this.radioButtonFN02.Name = "radioButtonFN02";
            this.radioButtonFN02.Size = new System.Drawing.Size(70, 20);
            this.radioButtonFN02.TabIndex = 2;
            this.radioButtonFN02.TabStop = false;
            this.radioButtonFN02.Text = "FN02";
            this.radioButtonFN02.CheckedChanged += new System.EventHandler(radioButtonFN02_CheckedChanged);
            //
            // radioButtonFN03
            //
            this.radioButtonFN03.Location = new System.Drawing.Point(172, 20);
            this.radioButtonFN03.Name = "radioButtonFN03";
            this.radioButtonFN03.Size = new System.Drawing.Size(70, 20);
            this.radioButtonFN03.TabIndex = 3;
            this.radioButtonFN03.TabStop = false;
            this.radioButtonFN03.Text = "FN03";
            this.radioButtonFN03.CheckedChanged += new System.EventHandler(radioButtonFN03_CheckedChanged);
            //
            // radioButtonFN04
            //
            this.radioButtonFN04.Checked = true;
            this.radioButtonFN04.Location = new System.Drawing.Point(248, 20);
            this.radioButtonFN04.Name = "radioButtonFN04";
            this.radioButtonFN04.Size = new System.Drawing.Size(70, 20);
            this.radioButtonFN04.TabIndex = 4;
            this.radioButtonFN04.Text = "FN04";
            this.radioButtonFN04.CheckedChanged += new System.EventHandler(radioButtonFN04_CheckedChanged);
            //
            // buttonAdd
            //
            this.buttonAdd.Location = new System.Drawing.Point(20, 322);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(100, 39);
            this.buttonAdd.TabIndex = 5;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.Click += new System.EventHandler(buttonAdd_Click);
            //
            // buttonDelete
            //
            this.buttonDelete.Location = new System.Drawing.Point(126, 322);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(100, 39);
            this.buttonDelete.TabIndex = 6;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.Click += new System.EventHandler(buttonDelete_Click);
            //
            // numericUpDownAddress
            //
            this.numericUpDownAddress.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.numericUpDownAddress.Location = new System.Drawing.Point(325, 322);
            this.numericUpDownAddress.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numericUpDownAddress.Name = "numericUpDownAddress";
            this.numericUpDownAddress.Size = new System.Drawing.Size(104, 40);
            this.numericUpDownAddress.TabIndex = 7;
            this.numericUpDownAddress.ValueChanged += new System.EventHandler(numericUpDownAddress_ValueChanged);
            //
            // comboBoxData
            //
            this.comboBoxData.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.comboBoxData.Items.Add("WORD");
            this.comboBoxData.Items.Add("FLOAT");
            this.comboBoxData.Location = new System.Drawing.Point(435, 322);
            this.comboBoxData.Name = "comboBoxData";
            this.comboBoxData.Size = new System.Drawing.Size(100, 39);
            this.comboBoxData.TabIndex = 8;
            this.comboBoxData.SelectedIndexChanged += new System.EventHandler(comboBoxData_SelectedIndexChanged);
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(329, 13);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 39);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(435, 13);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 39);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            //
            // FormConfigMap
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(552, 375);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.comboBoxData);
            this.Controls.Add(this.numericUpDownAddress);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.radioButtonFN04);
            this.Controls.Add(this.radioButtonFN03);
            this.Controls.Add(this.radioButtonFN02);
            this.Controls.Add(this.radioButtonFN01);
            this.Controls.Add(this.listView1);
            this.Name = "FormConfigMap";
            this.Text = "Config Memory Map";
            this.Load += new System.EventHandler(FormConfigMap_Load);
            this.ResumeLayout(false);

        }
        //================================================================================
    }
}
