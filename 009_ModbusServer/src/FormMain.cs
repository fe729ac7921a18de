/*
 * Runs a Modbus server window that serves tag values over a TCP listener and an optional serial
 * port, with connection settings stored through RegistryTool and register maps stored in a text
 * file. On load it reads the map file into four static lists (one per function 1–4), loads the
 * settings, starts the devices and fills the list view for the selected function. A WinForms timer
 * then refreshes each row's value from its tag and shows the serial byte counts. The config and
 * map dialogs pause or restart this flow, and the protocol class reads the same static lists to
 * answer requests.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;


using Galvefen;
using Galvefen.Scada;

using Galvefen.Comm;


namespace ModbusServer
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public class FormMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemFileClose;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemViewServerStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MenuItem menuItemViewConfig;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label labelBytes;
        private System.Windows.Forms.MenuItem menuItemConfigMemoryMap;
        private System.Windows.Forms.Button buttonConfigMap;
        private System.Windows.Forms.ComboBox comboBoxFN;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;

        #region MEMBERS OF FormMain

        DeviceTcpListener	myTcpListner = new DeviceTcpListener();
        DeviceSerial        mySerial     = new DeviceSerial();

        int   nStation = 0;
        /// <summary>
        /// LoadConfig replaces this at load; when nothing is stored the port becomes 502.
        /// </summary>
        int   nTcpPort = 6700;
        string sComPort = "Not Used";
        int    nComBaud = 115200;

        readonly string sAppName = "ModbusServer";

        bool bUseTcpipHeader = false;

        /// <summary>
        /// These start at -1 so the first tick differs from any non-negative serial count and
        /// writes the label.
        /// </summary>
        int nRecvBytes = -1;
        int nSendBytes = -1;

        /// <summary>
        /// This is true while a tick is running; WaitTimerEnd polls it so rows are not cleared
        /// during a tick.
        /// </summary>
        bool bTimerWorking = false;

        /// <summary>
        /// This is the selected function number, 1–4, chosen from comboBoxFN through GetFn.
        /// </summary>
        int nFn = 3;

        #endregion
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		public FormMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        private void InitDevice()
        {
            // The listener gets a delegate rather than one protocol object, so each GetProtocol
            // call builds a protocol with the station and header flag current at that moment.
            myTcpListner.Init(new DeviceTcpListener.DelegateGetProtocol(GetProtocol),nTcpPort);
            
            // The comparison ignores case, so "not used" also leaves the serial port closed.
            if(string.Compare(sComPort,"Not Used",true) != 0)
                mySerial.Init(new MyProtocolModbusServer(),sComPort,nComBaud);
            if(string.Compare(sComPort,"Not Used",true) == 0)
            {
                label1.Text = string.Format("Station:{0} TcpPort:{1} ComPort:{2}",nStation,nTcpPort,sComPort);
            }
            else
            {
                label1.Text = string.Format("Station:{0} TcpPort:{1} ComPort:{2} ComBaud:{3}",
                    nStation,nTcpPort,sComPort,nComBaud);
            }
        }

        private void UnInitDevice()
        {
            myTcpListner.UnInit();
            mySerial.UnInit();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemFileClose = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemViewServerStatus = new System.Windows.Forms.MenuItem();
            this.menuItemViewConfig = new System.Windows.Forms.MenuItem();
            this.menuItemConfigMemoryMap = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer();
            this.labelBytes = new System.Windows.Forms.Label();
            this.buttonConfigMap = new System.Windows.Forms.Button();
            this.comboBoxFN = new System.Windows.Forms.ComboBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.menuItemFileClose);
            this.menuItem1.Text = "&File";
            // 
            // menuItemFileClose
            // 
            this.menuItemFileClose.Text = "&Close";
            this.menuItemFileClose.Click += new System.EventHandler(this.menuItemFileClose_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.menuItemViewServerStatus);
            this.menuItem2.MenuItems.Add(this.menuItemViewConfig);
            this.menuItem2.MenuItems.Add(this.menuItemConfigMemoryMap);
            this.menuItem2.Text = "&View";
            // 
            // menuItemViewServerStatus
            // 
            this.menuItemViewServerStatus.Text = "Server Status";
            this.menuItemViewServerStatus.Click += new System.EventHandler(this.menuItemViewServerStatus_Click);
            // 
            // menuItemViewConfig
            // 
            this.menuItemViewConfig.Text = "&Config";
            this.menuItemViewConfig.Click += new System.EventHandler(this.menuItemViewConfig_Click);
            // 
            // menuItemConfigMemoryMap
            // 
            this.menuItemConfigMemoryMap.Text = "&Memory Map";
            this.menuItemConfigMemoryMap.Click += new System.EventHandler(this.menuItemConfigMemoryMap_Click);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(0, 347);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(638, 28);
            this.label1.Text = "label1";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labelBytes
            // 
            this.labelBytes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelBytes.Location = new System.Drawing.Point(0, 320);
            this.labelBytes.Name = "labelBytes";
            this.labelBytes.Size = new System.Drawing.Size(638, 27);
            this.labelBytes.Text = "label2";
            // 
            // buttonConfigMap
            // 
            this.buttonConfigMap.Location = new System.Drawing.Point(553, 242);
            this.buttonConfigMap.Name = "buttonConfigMap";
            this.buttonConfigMap.Size = new System.Drawing.Size(67, 58);
            this.buttonConfigMap.TabIndex = 2;
            this.buttonConfigMap.Text = "Map";
            this.buttonConfigMap.Click += new System.EventHandler(this.button1_Click);
            // 
            // comboBoxFN
            // 
            this.comboBoxFN.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.comboBoxFN.Items.Add("FN01");
            this.comboBoxFN.Items.Add("FN02");
            this.comboBoxFN.Items.Add("FN03");
            this.comboBoxFN.Items.Add("FN04");
            this.comboBoxFN.Location = new System.Drawing.Point(531, 33);
            this.comboBoxFN.Name = "comboBoxFN";
            this.comboBoxFN.Size = new System.Drawing.Size(100, 39);
            this.comboBoxFN.TabIndex = 5;
            this.comboBoxFN.SelectedIndexChanged += new System.EventHandler(this.comboBoxFN_SelectedIndexChanged);
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.listView1.Columns.Add(this.columnHeader1);
            this.listView1.Columns.Add(this.columnHeader2);
            this.listView1.Columns.Add(this.columnHeader3);
            this.listView1.Columns.Add(this.columnHeader4);
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(7, 33);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(518, 267);
            this.listView1.TabIndex = 9;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Address";
            this.columnHeader1.Width = 66;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Tag";
            this.columnHeader2.Width = 242;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Type";
            this.columnHeader3.Width = 75;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Value";
            this.columnHeader4.Width = 97;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 375);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.comboBoxFN);
            this.Controls.Add(this.buttonConfigMap);
            this.Controls.Add(this.labelBytes);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "FormMain";
            this.Text = "Modbus Server";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Closed += new System.EventHandler(this.Form1_Closed);
            this.ResumeLayout(false);

		}
		#endregion

		private void Form1_Load(object sender, System.EventArgs e)
		{
            // The map must be loaded before FillList reads it, and LoadConfig must run before
            // InitDevice so the devices open with the stored port, station and baud.
            LoadMemoryMap();

            Galvefen.IOControl.Open();

			LoadConfig();

            InitDevice();

            // Changing the index from -1 raises SelectedIndexChanged, which sets nFn to 4 and
            // fills the list once before the FillList call below.
            comboBoxFN.SelectedIndex = 3;

            FillList();

            timer1.Enabled = true;
        }

        ProtocolCommon GetProtocol()
        {
            MyProtocolModbusServer protocol = new MyProtocolModbusServer();

            protocol.nStation = nStation;
            protocol.bUseHeader = bUseTcpipHeader;

            return protocol;
        }

        private void Form1_Closed(object sender, System.EventArgs e)
		{			
            // The timer is stopped first so no tick reads the serial counters while the devices
            // are shut down.
            timer1.Enabled = false;
            UnInitDevice();
		}

		private void menuItemFileClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void menuItemViewServerStatus_Click(object sender, System.EventArgs e)
		{
			FormViewList formViewList = new FormViewList(myTcpListner);
			formViewList.ShowDialog();
			formViewList.Dispose();
		}

        private void LoadConfig()
        {
            // Values are grouped under the sections "Protocol", "Tcp" and "Serial", and SaveConfig
            // writes the same keys back.
            nStation          = RegistryTool.LoadConfig(sAppName,"Protocol","nStation",0);
            bUseTcpipHeader   = RegistryTool.LoadConfig(sAppName,"Protocol","bUseTcpipHeader",false);

            nTcpPort          = RegistryTool.LoadConfig(sAppName,"Tcp","nTcpPort",502);

            sComPort          = RegistryTool.LoadConfig(sAppName,"Serial","sComPort","Not Used");
            nComBaud          = RegistryTool.LoadConfig(sAppName,"Serial","nComBaud",115200);          
        }

        private void SaveConfig()
        {
            RegistryTool.SaveConfig(sAppName,"Protocol","nStation",nStation);    
            RegistryTool.SaveConfig(sAppName,"Protocol","bUseTcpipHeader",bUseTcpipHeader);    

            RegistryTool.SaveConfig(sAppName,"Tcp","nTcpPort",nTcpPort);

            RegistryTool.SaveConfig(sAppName,"Serial","sComPort",sComPort);    
            RegistryTool.SaveConfig(sAppName,"Serial","nComBaud",nComBaud);    
        }

        private void menuItemViewConfig_Click(object sender, System.EventArgs e)
        {
            FormConfig dlg = new FormConfig();

            dlg.Set(nStation,nTcpPort,sComPort,nComBaud,bUseTcpipHeader);

            if(dlg.ShowDialog() == DialogResult.OK)
            {
                // The devices are stopped before Get overwrites the fields, and InitDevice
                // restarts them with the new port, station and baud. Settings are saved only when
                // the dialog returns OK.
                UnInitDevice();
                dlg.Get(out nStation,out nTcpPort,out sComPort,out nComBaud,out bUseTcpipHeader);
                InitDevice();
                SaveConfig();
            }
            dlg.Dispose();
        }

        void TimerDisplayBytes()
        {
            // The label is rewritten only when a count has changed since the last tick.
            if(nRecvBytes == mySerial.nRecvBytes && nSendBytes == mySerial.nSendBytes) return;

            nRecvBytes = mySerial.nRecvBytes;
            nSendBytes = mySerial.nSendBytes;

            labelBytes.Text = string.Format("Serial Recv:{0} Send:{1}",nRecvBytes,nSendBytes);
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            bTimerWorking = true;

            TimerCheckMemoryView();
            TimerDisplayBytes();

            bTimerWorking = false;
        }

        void WaitTimerEnd()
        {
            while(bTimerWorking)
            {
                System.Threading.Thread.Sleep(1);   
            }
        }

        #region Memory Map

        /// <summary>
        /// These lists are public and static so MyProtocolModbusServer can look up addresses in
        /// them. Index 01–04 matches the function number.
        /// </summary>
        public static List<MapItem> arrayMap01 = new List<MapItem>();
        public static List<MapItem> arrayMap02 = new List<MapItem>();
        public static List<MapItem> arrayMap03 = new List<MapItem>();
        public static List<MapItem> arrayMap04 = new List<MapItem>();

        void LoadMemoryMap()
        {
            // The path starts at the root, so it does not depend on the working folder.
            string sFile = @"\ModbusServer\MemoryMap.txt";

            if(!File.Exists(sFile)) return;

            TextReader reader = new StreamReader(sFile);

            if(reader == null) return;

            CommaBlockString block = new CommaBlockString();

            while(true)
            {
                string line = reader.ReadLine();

                if(line == null) break;

                block.Set(line);

                // Each line has the form fn,address,tag,data_type, which is what SaveOneMap
                // writes. For example, "3,100,Level,1," adds a FLOAT item at address 100 to
                // arrayMap03.
                int fn           = block.GetInt();

                MapItem mapItem  = new MapItem();
                mapItem.address  = block.GetInt();
                mapItem.tag      = block.GetString();
                // A line that ends before its tag gets the empty tag, as the map editor may give.
                if(mapItem.tag == null) mapItem.tag = "";
                block.GetBYTE(ref mapItem.data_type);

                // A line whose function is outside 1–4 is read but dropped.
                if(fn == 1) arrayMap01.Add(mapItem); else
                if(fn == 2) arrayMap02.Add(mapItem); else
                if(fn == 3) arrayMap03.Add(mapItem); else
                if(fn == 4) arrayMap04.Add(mapItem);
            }

            reader.Close();
        }

        void SaveMemoryMap()
        {
            string sFolder = @"\ModbusServer";
            // The folder is created first because StreamWriter does not create missing
            // directories.
            if(!Directory.Exists(sFolder)) Directory.CreateDirectory(sFolder);
            
            string sFile = @"\ModbusServer\MemoryMap.txt";
            TextWriter writer = new StreamWriter(sFile);

            SaveOneMap(writer,1,arrayMap01);
            SaveOneMap(writer,2,arrayMap02);
            SaveOneMap(writer,3,arrayMap03);
            SaveOneMap(writer,4,arrayMap04);

            writer.Close();
        }

        void SaveOneMap(TextWriter writer,int fn,List<MapItem> array)
        {
            for(int i = 0;i < array.Count;i++)
            {
                // Each line ends with a trailing comma, in the same field order that LoadMemoryMap
                // reads.
                writer.WriteLine("{0},{1},{2},{3},",fn,array[i].address,array[i].tag,array[i].data_type);
            }
        }

        void ConfigMemoryMap()
        {
            FormConfigMap dlg = new FormConfigMap();

            // The timer is paused so no tick indexes rows while the dialog may change the map
            // lists.
            timer1.Enabled = false;

            if(dlg.ShowDialog() == DialogResult.OK)
            {
                SaveMemoryMap();

                FillList();
            }
            dlg.Dispose();

            timer1.Enabled = true;
        }


        #endregion

        private void menuItemConfigMemoryMap_Click(object sender, System.EventArgs e)
        {
            ConfigMemoryMap();
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            ConfigMemoryMap();
        }

        #region List

        int GetFn()
        {
            int fn = 0;

            // Index 0–3 maps to function 1–4. With no selection the result is 0.
            if(comboBoxFN.SelectedIndex == 0) fn = 1; else
            if(comboBoxFN.SelectedIndex == 1) fn = 2; else
            if(comboBoxFN.SelectedIndex == 2) fn = 3; else
            if(comboBoxFN.SelectedIndex == 3) fn = 4;

            return fn;
        }

        List<MapItem> GetArray(int fn)
        {
            List<MapItem> array = null;

            // Any function other than 1–4 yields null.
            if(fn == 1) array = arrayMap01; else
            if(fn == 2) array = arrayMap02; else
            if(fn == 3) array = arrayMap03; else
            if(fn == 4) array = arrayMap04;

            return array;
        }

        void ChangeListViewItem(ListViewItem lvi,MapItem mi)
        {
            lvi.SubItems[0].Text = mi.address.ToString();
            lvi.SubItems[1].Text = mi.tag;
            // Only data_type 1 has a label. Every other type shows blank.
            lvi.SubItems[2].Text = mi.data_type == 1 ? "FLOAT" : "";
        }

        void FillList()
        {
            timer1.Enabled = false;

            // Rows are cleared below, and a running tick indexes rows by position, so it must
            // finish first.
            WaitTimerEnd();

            listView1.Items.Clear();

            List<MapItem> array = GetArray(nFn);

            for(int i = 0;i < array.Count;i++)
            {
                MapItem mi = array[i];

                // The constructor text is SubItems[0] (Address). The three added sub-items give
                // columns Tag, Type and Value, so SubItems[3] exists for the timer.
                ListViewItem lvi = new ListViewItem("");

                lvi.SubItems.Add("");
                lvi.SubItems.Add("");
                lvi.SubItems.Add("");

                ChangeListViewItem(lvi,mi);

                listView1.Items.Add(lvi);
            }

            timer1.Enabled = true;
        }

        void TimerCheckMemoryView()
        {
            List<MapItem> array = GetArray(nFn);

            if(array == null) return;

            // Row i matches array[i] because FillList builds one row per item in list order.
            for(int i = 0;i < array.Count;i++)
            {
                string sValue;
                // A row is updated only when the tag read succeeds and the text differs, which
                // avoids repainting unchanged values.
                if(TagValue.GetCurr(array[i].tag,out sValue))
                {
                    if(listView1.Items[i].SubItems[3].Text != sValue)
                    {
                        listView1.Items[i].SubItems[3].Text = sValue;
                    }
                }
            }
        }

        #endregion

        private void comboBoxFN_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            nFn = GetFn();

            FillList();
        }


    }
}
