/*
 * A settings dialog that picks a serial or TCP/IP link and edits its COM port, baud rate, IP
 * address and TCP port. The values live in static fields that the rest of the program reads.
 * LoadConfig fills those fields from the registry and should run before the form is shown, or Set
 * copies nulls and zeros into the controls. On Load the fields go into the controls and the
 * matching panel is enabled. OK copies the controls back into the fields and saves all six
 * settings. Cancel only closes, so the fields and the registry keep their previous values.
 */
using System;
using System.Windows.Forms;

namespace PrivoNor
{
    public class FormConfig : Form
    {
        /// <summary>
        /// Used as the application name for every registry read and write in LoadConfig and
        /// SaveConfig.
        /// </summary>
        private const string sAppName = "PrivoNor";
        /// <summary>
        /// Link type: 0 selects serial and 1 selects TCP/IP, as Set and Get map it to the radio
        /// buttons.
        /// </summary>
        public static int nDeviceType;
        public static string sTcpIP;
        public static int nTcpPort;
        /// <summary>
        /// Modbus TCP header on the TCP link (008 uses this file). No control sets it; it is read
        /// from and saved to the registry with the other Tcp settings.
        /// </summary>
        public static bool bUseTcpHeader;
        public static string sComPort;
        public static int nComBaud;
        private Label label1;
        private TextBox textBoxTcpPort;
        private Label label2;
        private ComboBox comboBoxSerialPort;
        private ComboBox comboBoxSerialBaud;
        private Label label3;
        private Button buttonOK;
        private Button buttonCancel;
        private Panel panel1;
        private RadioButton radioButtonDeviceTcpip;
        private RadioButton radioButtonDeviceSerial;
        private TextBox textBoxIP;
        private Label label4;
        private Panel panelTcp;
        private Panel panelSerial;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormConfig()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Enables the panel for the checked link type and disables the other. If neither radio is
        /// checked, for example when nDeviceType was neither 0 nor 1, both panels end up disabled.
        /// </summary>
        private void EnableType()
        {
            bool bEthernet = false;
            bool bSerial = false;
            if (radioButtonDeviceTcpip.Checked == true)
                bEthernet = true;
            if (radioButtonDeviceSerial.Checked == true)
                bSerial = true;
            panelSerial.Enabled = bSerial;
            panelTcp.Enabled = bEthernet;
        }

        private void FormConfig_Load(object sender, EventArgs e)
        {
            // The station argument 0 is not read by Set.
            Set(0, nTcpPort, sComPort, nComBaud);
            EnableType();
        }

        /// <summary>
        /// Fills the combo lists and copies the stored settings into the controls. The items are
        /// appended, so each call adds another full set. Setting Checked raises CheckedChanged,
        /// which runs EnableType before the text fields are filled.
        /// </summary>
        private void Set(int station, int tcp_port, string com_port, int com_baud)
        {
            comboBoxSerialPort.Items.Add("COM1");
            comboBoxSerialPort.Items.Add("COM2");
            comboBoxSerialPort.Items.Add("COM3");
            comboBoxSerialPort.Items.Add("COM4");
            comboBoxSerialPort.Items.Add("COM5");
            comboBoxSerialPort.Items.Add("COM6");
            comboBoxSerialBaud.Items.Add("1200");
            comboBoxSerialBaud.Items.Add("2400");
            comboBoxSerialBaud.Items.Add("4800");
            comboBoxSerialBaud.Items.Add("9600");
            comboBoxSerialBaud.Items.Add("19200");
            comboBoxSerialBaud.Items.Add("38400");
            comboBoxSerialBaud.Items.Add("57600");
            comboBoxSerialBaud.Items.Add("115200");
            comboBoxSerialBaud.Items.Add("230400");
            radioButtonDeviceSerial.Checked = nDeviceType == 0;
            radioButtonDeviceTcpip.Checked = nDeviceType == 1;
            textBoxTcpPort.Text = tcp_port.ToString();
            // Text is assigned directly, so a port or baud rate that is not in the list, such as
            // "COM9", is still shown.
            comboBoxSerialPort.Text = com_port;
            comboBoxSerialBaud.Text = com_baud.ToString();
            textBoxIP.Text = FormConfig.sTcpIP;
        }

        /// <summary>
        /// The port and baud values go out through the out parameters. nDeviceType and sTcpIP are
        /// written straight to the static fields. Any state other than TCP checked is stored as 0
        /// (serial).
        /// </summary>
        private void Get(out int tcp_port, out string com_port, out int com_baud)
        {
            if (radioButtonDeviceTcpip.Checked == true)
                FormConfig.nDeviceType = 1;
            else
                FormConfig.nDeviceType = 0;
            tcp_port = Galvefen.ConvertTool.ToInt32(textBoxTcpPort.Text);
            com_port = comboBoxSerialPort.Text;
            com_baud = Galvefen.ConvertTool.ToInt32(comboBoxSerialBaud.Text);
            FormConfig.sTcpIP = textBoxIP.Text;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            // The out arguments are the static fields themselves, so they are updated before
            // SaveConfig writes them.
            Get(out nTcpPort, out sComPort, out nComBaud);
            // bUseTcpHeader is saved too, carrying the value LoadConfig read.
            SaveConfig();
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public static void LoadConfig()
        {
            // Each read names a section, a key and a fallback value. The fallback types match the
            // field types: int, string and bool.
            nDeviceType = Galvefen.RegistryTool.LoadConfig(sAppName, "Device", "nDeviceType", 0);
            sTcpIP = Galvefen.RegistryTool.LoadConfig(sAppName, "Tcp", "sTcpIP", "127.0.0.1");
            nTcpPort = Galvefen.RegistryTool.LoadConfig(sAppName, "Tcp", "nTcpPort", 7516);
            bUseTcpHeader = Galvefen.RegistryTool.LoadConfig(sAppName, "Tcp", "bUseTcpHeader", false);
            sComPort = Galvefen.RegistryTool.LoadConfig(sAppName, "Serial", "sComPort", "COM1");
            nComBaud = Galvefen.RegistryTool.LoadConfig(sAppName, "Serial", "nComBaud", 115200);
        }

        static void SaveConfig()
        {
            Galvefen.RegistryTool.SaveConfig(sAppName, "Device", "nDeviceType", nDeviceType);
            Galvefen.RegistryTool.SaveConfig(sAppName, "Tcp", "sTcpIP", sTcpIP);
            Galvefen.RegistryTool.SaveConfig(sAppName, "Tcp", "nTcpPort", nTcpPort);
            Galvefen.RegistryTool.SaveConfig(sAppName, "Tcp", "bUseTcpHeader", bUseTcpHeader);
            Galvefen.RegistryTool.SaveConfig(sAppName, "Serial", "sComPort", sComPort);
            Galvefen.RegistryTool.SaveConfig(sAppName, "Serial", "nComBaud", nComBaud);
        }

        private void radioButtonDeviceSerial_CheckedChanged(object sender, EventArgs e)
        {
            EnableType();
        }

        private void radioButtonDeviceTcpip_CheckedChanged(object sender, EventArgs e)
        {
            EnableType();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates the components container, so it stays null here
            // and only the base dispose runs.
            if (disposing && components != null)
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTcpPort = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxSerialPort = new System.Windows.Forms.ComboBox();
            this.comboBoxSerialBaud = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonDeviceTcpip = new System.Windows.Forms.RadioButton();
            this.radioButtonDeviceSerial = new System.Windows.Forms.RadioButton();
            this.textBoxIP = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panelTcp = new System.Windows.Forms.Panel();
            this.panelSerial = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panelTcp.SuspendLayout();
            this.panelSerial.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Tcp Port";
            // 
            // textBoxTcpPort
            // 
            this.textBoxTcpPort.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.textBoxTcpPort.Location = new System.Drawing.Point(13, 37);
            this.textBoxTcpPort.Name = "textBoxTcpPort";
            this.textBoxTcpPort.Size = new System.Drawing.Size(149, 39);
            this.textBoxTcpPort.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Serial Port";
            // 
            // comboBoxSerialPort
            // 
            this.comboBoxSerialPort.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.comboBoxSerialPort.Location = new System.Drawing.Point(3, 26);
            this.comboBoxSerialPort.Name = "comboBoxSerialPort";
            this.comboBoxSerialPort.Size = new System.Drawing.Size(149, 39);
            this.comboBoxSerialPort.TabIndex = 4;
            // 
            // comboBoxSerialBaud
            // 
            this.comboBoxSerialBaud.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.comboBoxSerialBaud.Location = new System.Drawing.Point(3, 96);
            this.comboBoxSerialBaud.Name = "comboBoxSerialBaud";
            this.comboBoxSerialBaud.Size = new System.Drawing.Size(149, 39);
            this.comboBoxSerialBaud.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "Serial Baud";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(412, 9);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(72, 37);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(412, 51);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 39);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonDeviceTcpip);
            this.panel1.Controls.Add(this.radioButtonDeviceSerial);
            this.panel1.Location = new System.Drawing.Point(13, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(138, 122);
            // 
            // radioButtonDeviceTcpip
            // 
            this.radioButtonDeviceTcpip.Location = new System.Drawing.Point(18, 45);
            this.radioButtonDeviceTcpip.Name = "radioButtonDeviceTcpip";
            this.radioButtonDeviceTcpip.Size = new System.Drawing.Size(100, 20);
            this.radioButtonDeviceTcpip.TabIndex = 1;
            this.radioButtonDeviceTcpip.Text = "TCP/IP";
            this.radioButtonDeviceTcpip.CheckedChanged += new System.EventHandler(this.radioButtonDeviceTcpip_CheckedChanged);
            // 
            // radioButtonDeviceSerial
            // 
            this.radioButtonDeviceSerial.Location = new System.Drawing.Point(18, 19);
            this.radioButtonDeviceSerial.Name = "radioButtonDeviceSerial";
            this.radioButtonDeviceSerial.Size = new System.Drawing.Size(100, 20);
            this.radioButtonDeviceSerial.TabIndex = 0;
            this.radioButtonDeviceSerial.Text = "Serial";
            this.radioButtonDeviceSerial.CheckedChanged += new System.EventHandler(this.radioButtonDeviceSerial_CheckedChanged);
            // 
            // textBoxIP
            // 
            this.textBoxIP.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.textBoxIP.Location = new System.Drawing.Point(172, 37);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.Size = new System.Drawing.Size(213, 39);
            this.textBoxIP.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(172, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.Text = "IP address";
            // 
            // panelTcp
            // 
            this.panelTcp.Controls.Add(this.label1);
            this.panelTcp.Controls.Add(this.textBoxIP);
            this.panelTcp.Controls.Add(this.textBoxTcpPort);
            this.panelTcp.Controls.Add(this.label4);
            this.panelTcp.Location = new System.Drawing.Point(15, 173);
            this.panelTcp.Name = "panelTcp";
            this.panelTcp.Size = new System.Drawing.Size(407, 88);
            // 
            // panelSerial
            // 
            this.panelSerial.Controls.Add(this.comboBoxSerialPort);
            this.panelSerial.Controls.Add(this.label2);
            this.panelSerial.Controls.Add(this.label3);
            this.panelSerial.Controls.Add(this.comboBoxSerialBaud);
            this.panelSerial.Location = new System.Drawing.Point(188, 6);
            this.panelSerial.Name = "panelSerial";
            this.panelSerial.Size = new System.Drawing.Size(174, 149);
            // 
            // FormConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(501, 277);
            this.Controls.Add(this.panelSerial);
            this.Controls.Add(this.panelTcp);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormConfig";
            this.Text = "FormConfig";
            this.Load += new System.EventHandler(this.FormConfig_Load);
            this.panel1.ResumeLayout(false);
            this.panelTcp.ResumeLayout(false);
            this.panelSerial.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
