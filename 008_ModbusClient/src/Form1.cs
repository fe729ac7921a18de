/*
 * A Windows Forms test client that sends Modbus requests through one shared protocol object over a
 * TCP or serial device, chosen from saved configuration. On load the configuration is read and
 * InitDevice builds the device bound to myProtocol. Connect, and the Config dialog when it returns
 * OK, first tear down the current device and then rebuild it; Disconnect and closing the form only
 * tear it down. Each function button checks that the device is connected, reads the address, count
 * or value from the inputs, and calls the matching FuncNN on myProtocol. label1 then shows the
 * returned data in hex on success, or the protocol's error message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Galvefen;
using Galvefen.Comm;

namespace ModbusClient
{
	public class Form1 : Form
	{
		private System.Windows.Forms.Label labelConnect;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonDisconnect;
		private System.Windows.Forms.Button buttonConnect;
		private System.Windows.Forms.Button buttonFN04;
		private System.Windows.Forms.Button buttonFN03;
		private System.Windows.Forms.Button buttonFN05;
		private System.Windows.Forms.Button buttonFN06;
		private System.Windows.Forms.Button buttonFN10;
		private System.Windows.Forms.Button buttonFN01;
		private System.Windows.Forms.Button buttonFN02;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDownAddress;
		private System.Windows.Forms.NumericUpDown numericUpDownCount;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button buttonConfig;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxValue;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Starts as a plain DeviceCommon so the field is never null. InitDevice replaces it with a
		/// TCP or serial device, and every handler reads Connected from whichever device is
		/// current.
		/// </summary>
		DeviceCommon myDevice = new DeviceCommon();
		/// <summary>
		/// One protocol instance is shared by every device InitDevice creates. ReturnData and
		/// sErrorMessage on it hold the outcome of the most recent FuncNN call.
		/// </summary>
		ProtocolModbusClient myProtocol = new ProtocolModbusClient();

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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

		private void InitializeComponent()
		{
			this.labelConnect = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonDisconnect = new System.Windows.Forms.Button();
			this.buttonConnect = new System.Windows.Forms.Button();
			this.buttonFN04 = new System.Windows.Forms.Button();
			this.buttonFN03 = new System.Windows.Forms.Button();
			this.buttonFN05 = new System.Windows.Forms.Button();
			this.buttonFN06 = new System.Windows.Forms.Button();
			this.buttonFN10 = new System.Windows.Forms.Button();
			this.buttonFN01 = new System.Windows.Forms.Button();
			this.buttonFN02 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownAddress = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownCount = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonConfig = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxValue = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			//
			// labelConnect
			//
			this.labelConnect.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
			this.labelConnect.Location = new System.Drawing.Point(7, 238);
			this.labelConnect.Name = "labelConnect";
			this.labelConnect.Size = new System.Drawing.Size(195, 20);
			this.labelConnect.Text = "label2";
			//
			// label1
			//
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(3, 267);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(624, 86);
			this.label1.Text = "label1";
			//
			// buttonDisconnect
			//
			this.buttonDisconnect.Location = new System.Drawing.Point(7, 78);
			this.buttonDisconnect.Name = "buttonDisconnect";
			this.buttonDisconnect.Size = new System.Drawing.Size(101, 60);
			this.buttonDisconnect.TabIndex = 47;
			this.buttonDisconnect.Text = "Disconnect";
			this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
			//
			// buttonConnect
			//
			this.buttonConnect.Location = new System.Drawing.Point(7, 12);
			this.buttonConnect.Name = "buttonConnect";
			this.buttonConnect.Size = new System.Drawing.Size(101, 60);
			this.buttonConnect.TabIndex = 46;
			this.buttonConnect.Text = "Connect";
			this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
			//
			// buttonFN04
			//
			this.buttonFN04.Location = new System.Drawing.Point(145, 111);
			this.buttonFN04.Name = "buttonFN04";
			this.buttonFN04.Size = new System.Drawing.Size(214, 30);
			this.buttonFN04.TabIndex = 50;
			this.buttonFN04.Text = "Fn(0x04) Read Input Registers";
			this.buttonFN04.Click += new System.EventHandler(this.buttonFN04_Click);
			//
			// buttonFN03
			//
			this.buttonFN03.Location = new System.Drawing.Point(145, 78);
			this.buttonFN03.Name = "buttonFN03";
			this.buttonFN03.Size = new System.Drawing.Size(214, 30);
			this.buttonFN03.TabIndex = 53;
			this.buttonFN03.Text = "Fn(0x03) Read Holding Registers";
			this.buttonFN03.Click += new System.EventHandler(this.buttonFN03_Click);
			//
			// buttonFN05
			//
			this.buttonFN05.Location = new System.Drawing.Point(383, 12);
			this.buttonFN05.Name = "buttonFN05";
			this.buttonFN05.Size = new System.Drawing.Size(214, 40);
			this.buttonFN05.TabIndex = 54;
			this.buttonFN05.Text = "Fn(0x05) Write Single Coil";
			this.buttonFN05.Click += new System.EventHandler(this.buttonFN05_Click);
			//
			// buttonFN06
			//
			this.buttonFN06.Location = new System.Drawing.Point(383, 54);
			this.buttonFN06.Name = "buttonFN06";
			this.buttonFN06.Size = new System.Drawing.Size(214, 40);
			this.buttonFN06.TabIndex = 55;
			this.buttonFN06.Text = "Fn(0x06) Write Single Register";
			this.buttonFN06.Click += new System.EventHandler(this.buttonFN06_Click);
			//
			// buttonFN10
			//
			this.buttonFN10.Location = new System.Drawing.Point(383, 98);
			this.buttonFN10.Name = "buttonFN10";
			this.buttonFN10.Size = new System.Drawing.Size(214, 40);
			this.buttonFN10.TabIndex = 56;
			this.buttonFN10.Text = "Fn(0x10) Write Multiple Registers";
			this.buttonFN10.Click += new System.EventHandler(this.buttonFN10_Click);
			//
			// buttonFN01
			//
			this.buttonFN01.Location = new System.Drawing.Point(145, 12);
			this.buttonFN01.Name = "buttonFN01";
			this.buttonFN01.Size = new System.Drawing.Size(214, 30);
			this.buttonFN01.TabIndex = 60;
			this.buttonFN01.Text = "Fn(0x01) Read Coils";
			this.buttonFN01.Click += new System.EventHandler(this.buttonFN01_Click);
			//
			// buttonFN02
			//
			this.buttonFN02.Location = new System.Drawing.Point(145, 45);
			this.buttonFN02.Name = "buttonFN02";
			this.buttonFN02.Size = new System.Drawing.Size(214, 30);
			this.buttonFN02.TabIndex = 59;
			this.buttonFN02.Text = "Fn(0x02) Read Discret Inputs";
			this.buttonFN02.Click += new System.EventHandler(this.buttonFN02_Click);
			//
			// label2
			//
			this.label2.Location = new System.Drawing.Point(10, 154);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.Text = "Address";
			//
			// numericUpDownAddress
			//
			this.numericUpDownAddress.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
			this.numericUpDownAddress.Location = new System.Drawing.Point(10, 178);
			this.numericUpDownAddress.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			this.numericUpDownAddress.Name = "numericUpDownAddress";
			this.numericUpDownAddress.Size = new System.Drawing.Size(100, 40);
			this.numericUpDownAddress.TabIndex = 62;
			//
			// numericUpDownCount
			//
			this.numericUpDownCount.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
			this.numericUpDownCount.Location = new System.Drawing.Point(116, 177);
			this.numericUpDownCount.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
			this.numericUpDownCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownCount.Name = "numericUpDownCount";
			this.numericUpDownCount.Size = new System.Drawing.Size(100, 40);
			this.numericUpDownCount.TabIndex = 64;
			this.numericUpDownCount.Value = new decimal(new int[] { 10, 0, 0, 0 });
			//
			// label3
			//
			this.label3.Location = new System.Drawing.Point(116, 153);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 20);
			this.label3.Text = "Count";
			//
			// buttonConfig
			//
			this.buttonConfig.Location = new System.Drawing.Point(539, 218);
			this.buttonConfig.Name = "buttonConfig";
			this.buttonConfig.Size = new System.Drawing.Size(89, 40);
			this.buttonConfig.TabIndex = 70;
			this.buttonConfig.Text = "Config";
			this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
			//
			// label4
			//
			this.label4.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.label4.Location = new System.Drawing.Point(258, 238);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(275, 20);
			this.label4.Text = "label4";
			//
			// label5
			//
			this.label5.Location = new System.Drawing.Point(244, 154);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 20);
			this.label5.Text = "Value";
			//
			// textBoxValue
			//
			this.textBoxValue.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
			this.textBoxValue.Location = new System.Drawing.Point(244, 177);
			this.textBoxValue.Name = "textBoxValue";
			this.textBoxValue.Size = new System.Drawing.Size(150, 39);
			this.textBoxValue.TabIndex = 78;
			//
			// Form1
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 360);
			this.Controls.Add(this.textBoxValue);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.buttonConfig);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.numericUpDownCount);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numericUpDownAddress);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonFN01);
			this.Controls.Add(this.buttonFN02);
			this.Controls.Add(this.buttonFN10);
			this.Controls.Add(this.buttonFN06);
			this.Controls.Add(this.buttonFN05);
			this.Controls.Add(this.buttonFN03);
			this.Controls.Add(this.buttonFN04);
			this.Controls.Add(this.buttonDisconnect);
			this.Controls.Add(this.buttonConnect);
			this.Controls.Add(this.labelConnect);
			this.Controls.Add(this.label1);
			this.Name = "Form1";
			this.Text = "Modbus Client Sample";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Closed += new System.EventHandler(this.Form1_Closed);
			this.ResumeLayout(false);
		}

		#endregion

		private void DrawDeviceInfo()
		{
			this.label4.Text = myDevice.GetInfoString();
		}

		private void InitDevice()
		{
			// The header flag is copied onto the protocol before the device's Init receives that
			// protocol.
			myProtocol.bUseHeader = PrivoNor.FormConfig.bUseTcpHeader;

			// Only nDeviceType 1 selects TCP. Every other value falls through to a serial device.
			if (PrivoNor.FormConfig.nDeviceType == 1)
			{
				DeviceTcp myTcpDevice = new DeviceTcp();
				myTcpDevice.Init(myProtocol, PrivoNor.FormConfig.sTcpIP, PrivoNor.FormConfig.nTcpPort);
				myDevice = myTcpDevice;
			}
			else
			{
				DeviceSerial mySerialDevice = new DeviceSerial();
				mySerialDevice.Init(myProtocol, PrivoNor.FormConfig.sComPort, PrivoNor.FormConfig.nComBaud);
				myDevice = mySerialDevice;
			}

			// Connected is read right after Init, so the label shows whether Init managed to open
			// the link.
			this.labelConnect.Text = (myDevice.Connected) ? "Connected" : "Disconnected";

			DrawDeviceInfo(); //이 함수도 물론 우리가 직접 작성해 준 함수로 Device Information 문자열을 만들어 주는 역할을 합니다.
		}

		private void UnInitDevice()
		{
			// Connect and Config call this before InitDevice, so the old link is closed before
			// myDevice is replaced.
			myDevice.UnInit();
			this.labelConnect.Text = (myDevice.Connected) ? "Connected" : "Disconnected";
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			// Must run before InitDevice, which reads its settings from PrivoNor.FormConfig's
			// static fields.
			PrivoNor.FormConfig.LoadConfig();

			InitDevice();
		}

		private void Form1_Closed(object sender, EventArgs e)
		{
			UnInitDevice();
		}

		private void buttonConnect_Click(object sender, EventArgs e)
		{
			UnInitDevice();
			InitDevice();
		}

		private void buttonDisconnect_Click(object sender, EventArgs e)
		{
			UnInitDevice();
		}

		/// <summary>
		/// Shows a message and returns false when the current device is not connected. Every
		/// function handler then returns at once without sending a request.
		/// </summary>
		private bool CheckConnectedAndMessage()
		{
			if (!myDevice.Connected)
			{
				MessageBox.Show("Device not connected.");
				return false;
			}
			return true;
		}

		#region Func01

		/// <summary>
		/// Read Coils
		/// </summary>
		private void buttonFN01_Click(object sender, EventArgs e)
		{
			if (!CheckConnectedAndMessage()) return;

			// The designer limits Address to 0..65535 and Count to 1..9999, with Count starting at
			// 10, so both conversions fit in an int.
			int nAddress = Convert.ToInt32(this.numericUpDownAddress.Value);
			int nCount = Convert.ToInt32(this.numericUpDownCount.Value);
			EnumProtocolReturnCode myReturn = myProtocol.Func01(0, nAddress, nCount);

			if (myReturn == EnumProtocolReturnCode.Success)
			{
				// Only a byte[] result is dumped byte by byte, two hex digits each: for example {
				// 0x05, 0xA0 } gives "Data = 05 A0 ". Any other result type is shown through
				// ToString.
				if (myProtocol.ReturnData.GetType() == typeof(byte[]))
				{
					//전체를 ToString으로 넘기면 입력이 못되는 것 같습니다.
					byte[] byData = (byte[])myProtocol.ReturnData;
					string sResult = "Data = ";
					for (int i = 0; i < byData.Length; i++)
						sResult += string.Format("{0:X02} ", byData[i]);
					this.label1.Text = sResult;
				}
				else
				{
					this.label1.Text = myProtocol.ReturnData.ToString();
				}
			}
			else
			{
				this.label1.Text = myProtocol.sErrorMessage;
			}
		}

		private void buttonFN02_Click(object sender, EventArgs e)
		{
			if (!CheckConnectedAndMessage()) return;

			int nAddress = Convert.ToInt32(this.numericUpDownAddress.Value);
			int nCount = Convert.ToInt32(this.numericUpDownCount.Value);
			EnumProtocolReturnCode myReturn = myProtocol.Func02(0, nAddress, nCount);

			if (myReturn == EnumProtocolReturnCode.Success)
			{
				if (myProtocol.ReturnData.GetType() == typeof(byte[]))
				{
					//전체를 ToString으로 넘기면 입력이 못되는 것 같습니다.
					byte[] byData = (byte[])myProtocol.ReturnData;
					string sResult = "Data = ";
					for (int i = 0; i < byData.Length; i++)
						sResult += string.Format("{0:X02} ", byData[i]);
					this.label1.Text = sResult;
				}
				else
				{
					this.label1.Text = myProtocol.ReturnData.ToString();
				}
			}
			else
			{
				this.label1.Text = myProtocol.sErrorMessage;
			}
		}

		#endregion

		#region Func03

		/// <summary>
		/// Read Holding Registers
		/// </summary>
		private void buttonFN03_Click(object sender, EventArgs e)
		{
			if (!CheckConnectedAndMessage()) return;

			int nAddress = Convert.ToInt32(this.numericUpDownAddress.Value);
			int nCount = Convert.ToInt32(this.numericUpDownCount.Value);
			EnumProtocolReturnCode myReturn = myProtocol.Func03(0, nAddress, nCount);

			if (myReturn == EnumProtocolReturnCode.Success)
			{
				// Register reads are expected as ushort[], with four hex digits per register. For
				// example { 0x1234, 0x00FF } gives "Data = 1234 00FF ".
				if (myProtocol.ReturnData.GetType() == typeof(ushort[]))
				{
					//전체를 ToString으로 넘기면 입력이 못되는 것 같습니다.
					ushort[] wData = (ushort[])myProtocol.ReturnData;
					string sResult = "Data = ";
					for (int i = 0; i < wData.Length; i++)
						sResult += string.Format("{0:X04} ", wData[i]);
					this.label1.Text = sResult;
				}
				else
				{
					this.label1.Text = myProtocol.ReturnData.ToString();
				}
			}
			else
			{
				this.label1.Text = myProtocol.sErrorMessage;
			}
		}

		private void buttonFN04_Click(object sender, EventArgs e)
		{
			if (!CheckConnectedAndMessage()) return;

			int nAddress = Convert.ToInt32(this.numericUpDownAddress.Value);
			int nCount = Convert.ToInt32(this.numericUpDownCount.Value);
			EnumProtocolReturnCode myReturn = myProtocol.Func04(0, nAddress, nCount);

			if (myReturn == EnumProtocolReturnCode.Success)
			{
				if (myProtocol.ReturnData.GetType() == typeof(ushort[]))
				{
					//전체를 ToString으로 넘기면 입력이 못되는 것 같습니다.
					ushort[] wData = (ushort[])myProtocol.ReturnData;
					string sResult = "Data = ";
					for (int i = 0; i < wData.Length; i++)
						sResult += string.Format("{0:X04} ", wData[i]);
					this.label1.Text = sResult;
				}
				else
				{
					this.label1.Text = myProtocol.ReturnData.ToString();
				}
			}
			else
			{
				this.label1.Text = myProtocol.sErrorMessage;
			}
		}

		#endregion

		#region Func 05, 06, 10

		private void buttonFN05_Click(object sender, EventArgs e)
		{
			if (!CheckConnectedAndMessage()) return;

			int nAddress = Convert.ToInt32(this.numericUpDownAddress.Value);
			// The value comes from the Value text box. Only a result of exactly 1 writes the coil
			// ON; any other number writes it OFF.
			int nValue = ConvertTool.ToInt32(this.textBoxValue.Text);
			EnumProtocolReturnCode myReturn = myProtocol.Func05(0, nAddress, nValue == 1);
			
			if (myReturn == EnumProtocolReturnCode.Success)
			{
				this.label1.Text = "Write Function (0x05) O.K";
			}
			else
			{
				this.label1.Text = myProtocol.sErrorMessage;
			}
		}

		private void buttonFN06_Click(object sender, EventArgs e)
		{
			if (!CheckConnectedAndMessage()) return;

			int nAddress = Convert.ToInt32(this.numericUpDownAddress.Value);
			int nValue = ConvertTool.ToInt32(this.textBoxValue.Text);
			// The cast keeps only the low 16 bits of the value. For example, 65537 is written as 1
			// and -1 is written as 0xFFFF.
			EnumProtocolReturnCode myReturn = myProtocol.Func06(0, nAddress, (ushort)nValue);
			
			if (myReturn == EnumProtocolReturnCode.Success)
			{
				this.label1.Text = "Write Function (0x06) O.K";
			}
			else
			{
				this.label1.Text = myProtocol.sErrorMessage;
			}
		}

		private void buttonFN10_Click(object sender, EventArgs e)
		{
			if (!CheckConnectedAndMessage()) return;

			// Function 0x10 ignores the Count and Value inputs. It always writes these two fixed
			// registers, starting at the chosen address.
			ushort[] wValues = new ushort[2] { 0x1234, 0x5678 };
			int nAddress = Convert.ToInt32(this.numericUpDownAddress.Value);
			EnumProtocolReturnCode myReturn = myProtocol.Func10(0, nAddress, wValues);
			
			if (myReturn == EnumProtocolReturnCode.Success)
			{
				this.label1.Text = "Write Function (0x10) O.K";
			}
			else
			{
				this.label1.Text = myProtocol.sErrorMessage;
			}
		}

		#endregion

		private void buttonConfig_Click(object sender, EventArgs e)
		{
			PrivoNor.FormConfig myFormConfig = new PrivoNor.FormConfig();
			// The device is rebuilt only when the dialog returns OK; Cancel leaves the current
			// connection as it is. ShowDialog does not dispose the dialog, so it is disposed
			// explicitly afterwards.
			if (myFormConfig.ShowDialog() == DialogResult.OK)
			{
				UnInitDevice();
				InitDevice();
			}
			myFormConfig.Dispose();
		}
	}
}
