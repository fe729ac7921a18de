/*
 * Fixed-size dialog for editing a station number, a TCP port, a serial port name, a baud rate and
 * a TCP/IP header flag. The caller loads current values with Set, shows the form, and after an OK
 * result reads the edited values back with Get. Set also fills the serial port and baud choice
 * lists, so the lists are empty until it runs. OK sets DialogResult before closing; Cancel only
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Galvefen;

namespace ModbusServer
{
    public class FormConfig : Form
    {
        /// <summary>
        /// Controls are built and placed by InitializeComponent; Set and Get move values in and out
        /// of them.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxTcpPort;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxSerialPort;
        private System.Windows.Forms.ComboBox comboBoxSerialBaud;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        private System.Windows.Forms.TextBox textBoxStation;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxUseTcpipHeader;

        /// <summary>
        /// The components container is disposed only on an explicit Dispose, not during
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls, wires OK, Cancel and Load, and batches layout between
        /// SuspendLayout and ResumeLayout(false).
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
            this.textBoxStation = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxUseTcpipHeader = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(33, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Tcp Port";
            //
            // textBoxTcpPort
            //
            this.textBoxTcpPort.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.textBoxTcpPort.Location = new System.Drawing.Point(33, 41);
            this.textBoxTcpPort.Name = "textBoxTcpPort";
            this.textBoxTcpPort.Size = new System.Drawing.Size(149, 39);
            this.textBoxTcpPort.TabIndex = 1;
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(33, 154);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Serial Port";
            //
            // comboBoxSerialPort
            //
            this.comboBoxSerialPort.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.comboBoxSerialPort.Location = new System.Drawing.Point(33, 177);
            this.comboBoxSerialPort.Name = "comboBoxSerialPort";
            this.comboBoxSerialPort.Size = new System.Drawing.Size(149, 39);
            this.comboBoxSerialPort.TabIndex = 4;
            //
            // comboBoxSerialBaud
            //
            this.comboBoxSerialBaud.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.comboBoxSerialBaud.Location = new System.Drawing.Point(223, 177);
            this.comboBoxSerialBaud.Name = "comboBoxSerialBaud";
            this.comboBoxSerialBaud.Size = new System.Drawing.Size(149, 39);
            this.comboBoxSerialBaud.TabIndex = 6;
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(223, 154);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "Serial Baud";
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(411, 18);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(72, 33);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(411, 60);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 33);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            //
            // textBoxStation
            //
            this.textBoxStation.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.textBoxStation.Location = new System.Drawing.Point(223, 41);
            this.textBoxStation.Name = "textBoxStation";
            this.textBoxStation.Size = new System.Drawing.Size(100, 39);
            this.textBoxStation.TabIndex = 14;
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(223, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.Text = "Station";
            //
            // checkBoxUseTcpipHeader
            //
            this.checkBoxUseTcpipHeader.Location = new System.Drawing.Point(33, 90);
            this.checkBoxUseTcpipHeader.Name = "checkBoxUseTcpipHeader";
            this.checkBoxUseTcpipHeader.Size = new System.Drawing.Size(158, 20);
            this.checkBoxUseTcpipHeader.TabIndex = 19;
            this.checkBoxUseTcpipHeader.Text = "Use TCP/IP Header";
            //
            // FormConfig
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(500, 269);
            this.Controls.Add(this.checkBoxUseTcpipHeader);
            this.Controls.Add(this.textBoxStation);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.comboBoxSerialBaud);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxSerialPort);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxTcpPort);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormConfig";
            this.Text = "FormConfig";
            this.Load += new System.EventHandler(FormConfig_Load);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        //================================================================================
        public FormConfig()
        {
            // Must run before Set or Get, because both touch controls created here.
            InitializeComponent();
        }
        //================================================================================

        private void FormConfig_Load(object sender, EventArgs e)
        {
            
        }
        //================================================================================
        public void Set(int station, int tcp_port, string com_port, int com_baud, bool header)
        {
            // Items are appended, not replaced, and the entry list fixes what the drop-down
            // offers.
            comboBoxSerialPort.Items.Add("Not Used");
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

            textBoxStation.Text = station.ToString();
            textBoxTcpPort.Text = tcp_port.ToString();
            // With the default DropDown style, the text shows even if it matches no item, for
            // example "COM7".
            comboBoxSerialPort.Text = com_port;
            // A baud of 9600 becomes "9600" and matches an existing item.
            comboBoxSerialBaud.Text = com_baud.ToString();

            checkBoxUseTcpipHeader.Checked = header;
        }
        //================================================================================
        public void Get(out int station, out int tcp_port, out string com_port, out int com_baud, out bool header)
        {
            // Numbers are parsed back from the edited text by ConvertTool.
            station = ConvertTool.ToInt32(textBoxStation.Text);
            tcp_port = ConvertTool.ToInt32(textBoxTcpPort.Text);
            // Returns whatever text is shown, including "Not Used" if that was chosen.
            com_port = comboBoxSerialPort.Text;
            com_baud = ConvertTool.ToInt32(comboBoxSerialBaud.Text);

            header = checkBoxUseTcpipHeader.Checked;
        }
        //================================================================================
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set first so that a ShowDialog caller sees OK once the form closes.
            DialogResult = DialogResult.OK;
            Close();
        }
        //================================================================================
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // No DialogResult is set here; a modal dialog closed this way reports Cancel.
            Close();
        }
        //================================================================================
    }
}
