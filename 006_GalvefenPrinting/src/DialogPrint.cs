/*
 * Lets the user pick a saved network printer and returns the choice in PrinterSettings. Load reads
 * the per-user printer list from the registry, shows each entry as "printer on computer" and
 * preselects the remembered default. "Add printer" runs FormSearchPrinter and appends any new
 * pair, saving the list at once. OK stores the shown text as the new default and copies computer,
 * printer and landscape into PrinterSettings. The combo box items and printerList.arrayItems are
 * kept in the same order, so one index serves both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Galvefen.Forms;
using Galvefen.Printing;

namespace Galvefen.Printing
{
  public class DialogPrint : Form
  {
    private ComboBox comboBoxPrinter;
    private GalvefenLabel galvefenLabel1;
    private Button buttonSearchPrint;
    private Button buttonOK;
    private Button buttonCancel;
    private CheckBox checkBoxLandscape;

    /// <summary>
    /// Positions here must match the combo box items one for one, since OK and Add printer use the
    /// combo index to reach an entry.
    /// </summary>
    private PrinterList printerList = new PrinterList();

    /// <summary>
    /// This is filled only when OK is pressed. Bounds and PrintableArea are left for
    /// GalvefenPrint.Open.
    /// </summary>
    public PrinterSettings PrinterSettings = new PrinterSettings();

    private System.ComponentModel.IContainer components = null;

    public DialogPrint ()
    {
      InitializeComponent();
    }

    private string MakeStringByItem(PrinterList.PrinterListItem item)
    {
      // For printer "Laser" on computer "host1" this gives "Laser on host1", the same text that is
      // saved and later compared as the default.
      return string.Format ("{0} on {1}", item.printer, item.computer);
    }
    private void FillPrinter(string default_printer)
    {
      comboBoxPrinter.Items.Clear();

      PrinterList.PrinterListItem item;
      for (int i=0; i<printerList.arrayItems.Count; i++) {
        item = printerList.arrayItems[i];
        string s = MakeStringByItem (item);

        comboBoxPrinter.Items.Add (s);
        // The default matches only when both printer and computer names are unchanged. If two
        // entries give the same text, the later one stays selected.
        if ( default_printer == s ) {
          comboBoxPrinter.SelectedIndex = comboBoxPrinter.Items.Count-1;
        }
      }
      // With no match or an empty default the first entry is chosen. An empty list leaves
      // SelectedIndex at -1, which OK rejects.
      if ( comboBoxPrinter.Items.Count > 0 ) {
        if ( comboBoxPrinter.SelectedIndex == -1) comboBoxPrinter.SelectedIndex = 0;
      }
    }
    private void DialogPrint_Load(object sender, EventArgs e)
    {
      // LoadList appends to arrayItems, so it must run once per dialog or entries would repeat.
      printerList.LoadList();

      string default_printer = RegistryTool.LoadConfig ("Software\\GalvefenFramework\\DialogPrint", null, "DefaultPrinter", "");
      FillPrinter (default_printer);
    }

    /// <summary>
    /// Returns the index of the first entry with the same computer and printer, or -1. Because of
    /// the parallel order, that index is valid in the combo box too.
    /// </summary>
    private int CheckExists (PrinterList.PrinterListItem item)
    {
      for (int i=0; i<printerList.arrayItems.Count; i++) {
        if ( printerList.arrayItems[i].computer == item.computer &&
             printerList.arrayItems[i].printer == item.printer ) return i;
      }
      return -1;
    }
    private void buttonSearchPrint_Click(object sender, EventArgs e)
    {
      FormSearchPrinter form = new FormSearchPrinter ();
      if ( form.ShowDialog() == DialogResult.OK ) {
        PrinterList.PrinterListItem item = new PrinterList.PrinterListItem ();
        item.computer = form.SelectedComputer;
        item.printer = form.SelectedPrinter;

        int index = CheckExists (item);
        if (index != -1) {
          comboBoxPrinter.SelectedIndex = index;
        }
        else {
          // The entry is added to both lists at their ends, so Count-1 is also the new combo
          // item's index.
          printerList.arrayItems.Add (item);
          // SaveList rewrites the whole stored list, so the added printer is there on the next
          // load.
          printerList.SaveList ();

          string s = MakeStringByItem (item);
          comboBoxPrinter.Items.Add(s);
          comboBoxPrinter.SelectedIndex = printerList.arrayItems.Count-1;
        }
      }
      // A form shown with ShowDialog is not disposed when it closes, so it is released here.
      form.Dispose ();
    }
    private void buttonCancel_Click(object sender, EventArgs e)
    {
      this.Close ();
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
      if ( comboBoxPrinter.SelectedIndex == -1) {
        MessageBox.Show ("Select a printer to print.", "Error");
        return;
      }

      PrinterList.PrinterListItem item = printerList.arrayItems[comboBoxPrinter.SelectedIndex];

      // The combo box text is saved in the same format that FillPrinter compares against.
      RegistryTool.SaveConfig ("Software\\GalvefenFramework\\DialogPrint", null, "DefaultPrinter", comboBoxPrinter.Text);

      PrinterSettings.ComputerName = item.computer;
      PrinterSettings.PrinterName = item.printer;
      PrinterSettings.Landscape = checkBoxLandscape.Checked;

      // This is the value ShowDialog returns. Cancel only closes the form, so the caller gets
      // Cancel and PrinterSettings stays unfilled.
      this.DialogResult = DialogResult.OK;

      this.Close ();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.comboBoxPrinter = new System.Windows.Forms.ComboBox();
      this.galvefenLabel1 = new Galvefen.Forms.GalvefenLabel();
      this.buttonSearchPrint = new System.Windows.Forms.Button();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.checkBoxLandscape = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // comboBoxPrinter
      // 
      this.comboBoxPrinter.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
      this.comboBoxPrinter.Location = new System.Drawing.Point(12, 39);
      this.comboBoxPrinter.Name = "comboBoxPrinter";
      this.comboBoxPrinter.Size = new System.Drawing.Size(513, 26);
      this.comboBoxPrinter.TabIndex = 4;
      // 
      // galvefenLabel1
      // 
      this.galvefenLabel1.BackgroundControl = null;
      this.galvefenLabel1.Location = new System.Drawing.Point(12, 9);
      this.galvefenLabel1.Name = "galvefenLabel1";
      this.galvefenLabel1.Size = new System.Drawing.Size(150, 24);
      this.galvefenLabel1.TabIndex = 3;
      this.galvefenLabel1.Text = "Printers";
      this.galvefenLabel1.TextAlignHorz = System.Drawing.StringAlignment.Near;
      this.galvefenLabel1.TextAlignVert = System.Drawing.StringAlignment.Center;
      // 
      // buttonSearchPrint
      // 
      this.buttonSearchPrint.Location = new System.Drawing.Point(542, 114);
      this.buttonSearchPrint.Name = "buttonSearchPrint";
      this.buttonSearchPrint.Size = new System.Drawing.Size(87, 36);
      this.buttonSearchPrint.TabIndex = 5;
      this.buttonSearchPrint.Text = "Add printer";
      this.buttonSearchPrint.Click += new System.EventHandler(this.buttonSearchPrint_Click);
      // 
      // buttonOK
      // 
      this.buttonOK.Location = new System.Drawing.Point(542, 12);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(87, 36);
      this.buttonOK.TabIndex = 6;
      this.buttonOK.Text = "OK";
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Location = new System.Drawing.Point(542, 54);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(87, 36);
      this.buttonCancel.TabIndex = 7;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // checkBoxLandscape
      // 
      this.checkBoxLandscape.Location = new System.Drawing.Point(12, 114);
      this.checkBoxLandscape.Name = "checkBoxLandscape";
      this.checkBoxLandscape.Size = new System.Drawing.Size(100, 20);
      this.checkBoxLandscape.TabIndex = 8;
      this.checkBoxLandscape.Text = "Landscape";
      // 
      // DialogPrint
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(638, 164);
      this.Controls.Add(this.checkBoxLandscape);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonSearchPrint);
      this.Controls.Add(this.comboBoxPrinter);
      this.Controls.Add(this.galvefenLabel1);
      this.Name = "DialogPrint";
      this.Text = "DialogPrint";
      this.Load += new System.EventHandler(this.DialogPrint_Load);
      this.ResumeLayout(false);

    }

    #endregion
  }
  /// <summary>
  /// The dialog fills the names and Landscape, while GalvefenPrint.Open writes Bounds and
  /// PrintableArea into the same object.
  /// </summary>
  public class PrinterSettings
  {
    public string PrinterName;
    public string ComputerName;
    public bool Landscape;
    public System.Drawing.Rectangle Bounds;
    public RectangleF PrintableArea;
  }
}
