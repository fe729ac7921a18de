/*
 * A button panel drives a device protocol and shows the results. On load, the stored settings are
 * read and InitDevice creates a TCP or serial device around the shared protocol object. Each
 * handler that sends a command first checks the connection. It then calls a protocol method with
 * fixed arguments and puts either the protocol's ReturnData or its sErrorMessage into label1.
 * Connect, Config and form close all run UnInitDevice first where a device is replaced, then
 * InitDevice where one is rebuilt.
 */
using System;
using System.Windows.Forms;
using Galvefen.Comm;

namespace PrivoNor
{
	/// <summary>
	/// FormMain.
	/// </summary>
	public class FormMain : Form
	{
		private System.Windows.Forms.Button buttonSetVersion;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonWT;
		private System.Windows.Forms.Button buttonWU;
		private System.Windows.Forms.Button buttonWL;
		private System.Windows.Forms.Button buttonRT;
		private System.Windows.Forms.Button buttonRU;
		private System.Windows.Forms.Button buttonRL;
		private System.Windows.Forms.Button buttonWF;
		private System.Windows.Forms.Button buttonWD;
		private System.Windows.Forms.Button buttonRF;
		private System.Windows.Forms.Button buttonRD;
		private System.Windows.Forms.Button buttonWriteBit;
		private System.Windows.Forms.Button buttonWriteWordBlock;
		private System.Windows.Forms.Button buttonReadWordBlock;
		private System.Windows.Forms.Button buttonConnect;
		private System.Windows.Forms.Button buttonDisconnect;
		private System.Windows.Forms.Label labelConnect;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonConfig;

		// サンプルなので、プロトコルは固定しています。
		DeviceCommon myDevice = new DeviceCommon();
		/// <summary>
		/// The same protocol instance is handed to every device that InitDevice creates, and the
		/// button handlers call it directly, reading ReturnData or sErrorMessage right after each
		/// call.
		/// </summary>
		ProtocolPrivoNor myProtocol = new ProtocolPrivoNor();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormMain()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 装置情報ラベルを更新する
		/// </summary>
		private void DrawDeviceInfo()
		{
			// label2 is refreshed only from InitDevice, so it shows the device that was last
			// created.
			label2.Text = myDevice.GetInfoString();
		}

		/// <summary>
		/// 通信装置初期化
		/// </summary>
		private void InitDevice()
		{
			// A value of 1 selects TCP with host and port; any other value, such as 0 or 2, falls
			// through to serial with port name and baud rate.
			if (FormConfig.nDeviceType == 1)
			{
				DeviceTcp d = new DeviceTcp();
				d.Init(myProtocol, FormConfig.sTcpIP, FormConfig.nTcpPort);
				// Callers that switch devices run UnInitDevice before this, as the Connect and
				// Config handlers do, so the previous device is released before the field is
				// overwritten.
				myDevice = d;
			}
			else
			{
				DeviceSerial d = new DeviceSerial();
				d.Init(myProtocol, FormConfig.sComPort, FormConfig.nComBaud);
				myDevice = d;
			}

			// The label shows whatever Connected reports right after Init, so a device that did
			// not connect shows "Disconnected".
			labelConnect.Text = myDevice.Connected ? "Connected" : "Disconnected";
			DrawDeviceInfo();
		}

		/// <summary>
		/// 通信装置開放処理
		/// </summary>
		private void UnInitDevice()
		{
			// Acts on whichever device is current; label2 is not touched, so it still describes
			// this device afterwards.
			myDevice.UnInit();
			labelConnect.Text = myDevice.Connected ? "Connected" : "Disconnected";
		}

		/// <summary>
		/// 初期表示処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormMain_Load(object sender, System.EventArgs e)
		{
			// Must run before InitDevice, which reads the device type, address and port settings
			// from FormConfig's static fields.
			FormConfig.LoadConfig();

			InitDevice();

		}

		/// <summary>
		/// 終了処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormMain_Closed(object sender, System.EventArgs e)
		{
			// Releases the current device when the window closes.
			UnInitDevice();
		}

		/// <summary>
		/// 通信中かの判定
		/// </summary>
		/// <returns>通信しているならtrue</returns>
		private bool CheckConnectedAndMessage()
		{
			// Shared guard for the command handlers: on false it has already shown the message
			// box, and the caller returns before any protocol call.
			if (!myDevice.Connected)
			{
				MessageBox.Show("Device not connected.");
				return false;
			}

			return true;
		}

		#region Button events

		/// <summary>
		/// Set Version
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonSetVersion_Click(object sender, System.EventArgs e)
		{
			if (!CheckConnectedAndMessage())
				return;

			// On success ReturnData is shown through ToString, whatever its type.
			EnumProtocolReturnCode ret = myProtocol.SendVersion(0);

			if (ret == EnumProtocolReturnCode.Success)
			{
				label1.Text = myProtocol.ReturnData.ToString();
			}
			else
			{
				label1.Text = myProtocol.sErrorMessage;
			}
		}

		/// <summary>
		/// WT
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonWT_Click(object sender, System.EventArgs e)
		{
			if (!CheckConnectedAndMessage())
				return;

			// 文字列配列を送信する。
			string[] data = new string[]{"Hello Text1", "Hello Text2"};

			// The count argument comes from the array, so here it is 2, matching the two strings
			// sent.
			EnumProtocolReturnCode ret = myProtocol.WriteStringBlock(0, 5, 0, data.Length, data, "WT");

			if (ret == EnumProtocolReturnCode.Success)
			{
				label1.Text = "O.K Write.";
			}
			else
			{
				label1.Text = myProtocol.sErrorMessage;
			}
		}

		/// <summary>
		/// WU
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonWU_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// WL
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonWL_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// RT
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonRT_Click(object sender, System.EventArgs e)
		{
			if (!CheckConnectedAndMessage())
				return;

			EnumProtocolReturnCode ret = myProtocol.ReadBlock(0, 0, 0, 10, "RT");

			if (ret == EnumProtocolReturnCode.Success)
			{
				// Only an exact string[] is formatted element by element; for example {"A","B"}
				// gives "Data = 'A' 'B' ". Any other type falls back to ToString.
				if (myProtocol.ReturnData.GetType() == typeof(string[]))
				{
					string[] values = (string[])myProtocol.ReturnData;
					string s = "Data = ";
					for (int n = 0; n < values.Length; n++)
					{
						s += string.Format("'{0}' ", values[n]);
					}
					label1.Text = s;
				}
				else
				{
					label1.Text = myProtocol.ReturnData.ToString();
				}
			}
			else
			{
				label1.Text = myProtocol.sErrorMessage;
			}
		}

		/// <summary>
		/// RU
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonRU_Click(object sender, System.EventArgs e)
		{
			if (!CheckConnectedAndMessage())
				return;

			EnumProtocolReturnCode ret = myProtocol.ReadBlock(0, 0, 0, 10, "RU");

			if (ret == EnumProtocolReturnCode.Success)
			{
				// A double[] such as {1.5, 2} becomes "Data = 1.5, 2, " with a trailing separator;
				// number formatting follows the current culture.
				if (myProtocol.ReturnData.GetType() == typeof(double[]))
				{
					double[] values = (double[])myProtocol.ReturnData;
					string s = "Data = ";
					for (int n = 0; n < values.Length; n++)
					{
						s += string.Format("{0}, ", values[n]);
					}
					label1.Text = s;
				}
				else
				{
					label1.Text = myProtocol.ReturnData.ToString();
				}
			}
			else
			{
				label1.Text = myProtocol.sErrorMessage;
			}
		}

		/// <summary>
		/// RL
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonRL_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// WF
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonWF_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// WD
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonWD_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// RF
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonRF_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// RD
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonRD_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// WriteBit
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonWriteBit_Click(object sender, System.EventArgs e)
		{
			if (!CheckConnectedAndMessage())
				return;

			// All arguments are fixed; the result only reports success or the protocol's error
			// text.
			EnumProtocolReturnCode ret = myProtocol.WriteBit(0, 0, 0, 0, 1);

			if (ret == EnumProtocolReturnCode.Success)
			{
				label1.Text = "O.K Write Bit.";
			}
			else
			{
				label1.Text = myProtocol.sErrorMessage;
			}
		}

		/// <summary>
		/// WW
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonWriteWordBlock_Click(object sender, System.EventArgs e)
		{
			if (!CheckConnectedAndMessage())
				return;

			// 配列を送信する。
			string[] data = new string[]{"12.3456", "23.4567"};

			// The numbers are passed as strings, two entries, with the count taken from
			// data.Length.
			EnumProtocolReturnCode ret = myProtocol.WriteNumericBlock(0, 0, 0, data.Length, data, "WW");

			if (ret == EnumProtocolReturnCode.Success)
			{
				label1.Text = "O.K Write.";
			}
			else
			{
				label1.Text = myProtocol.sErrorMessage;
			}
		}

		/// <summary>
		/// RW
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonReadWordBlock_Click(object sender, System.EventArgs e)
		{
			if (!CheckConnectedAndMessage())
				return;

			EnumProtocolReturnCode ret = myProtocol.ReadBlock(0, 0, 0, 10, "RW");

			if (ret == EnumProtocolReturnCode.Success)
			{
				// Each ushort is shown as four upper-case hex digits: 10 becomes "000A" and 255
				// becomes "00FF".
				if (myProtocol.ReturnData.GetType() == typeof(ushort[]))
				{
					ushort[] values = (ushort[])myProtocol.ReturnData;
					string s = "Data = ";
					for (int n = 0; n < values.Length; n++)
					{
						s += string.Format("{0:X04} ", values[n]);
					}
					label1.Text = s;
				}
				else
				{
					label1.Text = myProtocol.ReturnData.ToString();
				}
			}
			else
			{
				label1.Text = myProtocol.sErrorMessage;
			}
		}

		/// <summary>
		/// Connect
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonConnect_Click(object sender, System.EventArgs e)
		{
			// Tears down and rebuilds from the current FormConfig values, so clicking while
			// already connected reconnects to the configured endpoint.
			UnInitDevice();
			InitDevice();
		}

		/// <summary>
		/// Disconnect
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonDisconnect_Click(object sender, System.EventArgs e)
		{
			// myDevice stays assigned after this, so a later Connect or Config can still release
			// and rebuild it.
			UnInitDevice();
		}

		/// <summary>
		/// 通信方法の設定メニュー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonConfig_Click(object sender, System.EventArgs e)
		{
			FormConfig fc = new FormConfig();
			// Only OK re-creates the device with the new settings; Cancel leaves the current
			// connection as it was. The dialog is disposed in both cases.
			if (fc.ShowDialog() == DialogResult.OK)
			{
				UnInitDevice();
				InitDevice();
			}
			fc.Dispose();
		}

		#endregion
		#region Windows Form Designer

		/// <summary>
		/// Windows フォーム デザイナ サポートに必要なコード。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// リソースの後始末。
		/// </summary>
		/// <param name="disposing">true の場合はマネージ リソース、false の場合はアンマネージ リソースを開放します。</param>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose, not from a finalizer call where
			// disposing is false.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// このメソッドの内容をコード エディタで変更しないこと。
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonSetVersion = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonWT = new System.Windows.Forms.Button();
			this.buttonWU = new System.Windows.Forms.Button();
			this.buttonWL = new System.Windows.Forms.Button();
			this.buttonRT = new System.Windows.Forms.Button();
			this.buttonRU = new System.Windows.Forms.Button();
			this.buttonRL = new System.Windows.Forms.Button();
			this.buttonWF = new System.Windows.Forms.Button();
			this.buttonWD = new System.Windows.Forms.Button();
			this.buttonRF = new System.Windows.Forms.Button();
			this.buttonRD = new System.Windows.Forms.Button();
			this.buttonWriteBit = new System.Windows.Forms.Button();
			this.buttonWriteWordBlock = new System.Windows.Forms.Button();
			this.buttonReadWordBlock = new System.Windows.Forms.Button();
			this.buttonConnect = new System.Windows.Forms.Button();
			this.buttonDisconnect = new System.Windows.Forms.Button();
			this.labelConnect = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonConfig = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonSetVersion
			// 
			this.buttonSetVersion.Location = new System.Drawing.Point(499, 20);
			this.buttonSetVersion.Name = "buttonSetVersion";
			this.buttonSetVersion.Size = new System.Drawing.Size(101, 60);
			this.buttonSetVersion.TabIndex = 1;
			this.buttonSetVersion.Text = "Set Version";
			this.buttonSetVersion.Click += new System.EventHandler(this.buttonSetVersion_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(7, 264);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(624, 97);
			this.label1.Text = "label1";
			// 
			// buttonWT
			// 
			this.buttonWT.Location = new System.Drawing.Point(317, 145);
			this.buttonWT.Name = "buttonWT";
			this.buttonWT.Size = new System.Drawing.Size(165, 26);
			this.buttonWT.TabIndex = 42;
			this.buttonWT.Text = "WT - Write Text block";
			this.buttonWT.Click += new System.EventHandler(this.buttonWT_Click);
			// 
			// buttonWU
			// 
			this.buttonWU.Enabled = false;
			this.buttonWU.Location = new System.Drawing.Point(317, 120);
			this.buttonWU.Name = "buttonWU";
			this.buttonWU.Size = new System.Drawing.Size(165, 26);
			this.buttonWU.TabIndex = 41;
			this.buttonWU.Text = "WU - Write Double block";
			this.buttonWU.Click += new System.EventHandler(this.buttonWU_Click);
			// 
			// buttonWL
			// 
			this.buttonWL.Enabled = false;
			this.buttonWL.Location = new System.Drawing.Point(317, 95);
			this.buttonWL.Name = "buttonWL";
			this.buttonWL.Size = new System.Drawing.Size(165, 26);
			this.buttonWL.TabIndex = 40;
			this.buttonWL.Text = "WL - Write LONG block";
			// 
			// buttonRT
			// 
			this.buttonRT.Location = new System.Drawing.Point(146, 145);
			this.buttonRT.Name = "buttonRT";
			this.buttonRT.Size = new System.Drawing.Size(165, 26);
			this.buttonRT.TabIndex = 39;
			this.buttonRT.Text = "RT - Read Text block";
			this.buttonRT.Click += new System.EventHandler(this.buttonRT_Click);
			// 
			// buttonRU
			// 
			this.buttonRU.Location = new System.Drawing.Point(146, 120);
			this.buttonRU.Name = "buttonRU";
			this.buttonRU.Size = new System.Drawing.Size(165, 26);
			this.buttonRU.TabIndex = 38;
			this.buttonRU.Text = "RU - Read doUble block";
			this.buttonRU.Click += new System.EventHandler(this.buttonRU_Click);
			// 
			// buttonRL
			// 
			this.buttonRL.Enabled = false;
			this.buttonRL.Location = new System.Drawing.Point(146, 95);
			this.buttonRL.Name = "buttonRL";
			this.buttonRL.Size = new System.Drawing.Size(165, 26);
			this.buttonRL.TabIndex = 37;
			this.buttonRL.Text = "RL - Read LONG block";
			// 
			// buttonWF
			// 
			this.buttonWF.Enabled = false;
			this.buttonWF.Location = new System.Drawing.Point(317, 70);
			this.buttonWF.Name = "buttonWF";
			this.buttonWF.Size = new System.Drawing.Size(165, 26);
			this.buttonWF.TabIndex = 36;
			this.buttonWF.Text = "WF - Write FLOAT block";
			// 
			// buttonWD
			// 
			this.buttonWD.Enabled = false;
			this.buttonWD.Location = new System.Drawing.Point(317, 45);
			this.buttonWD.Name = "buttonWD";
			this.buttonWD.Size = new System.Drawing.Size(165, 26);
			this.buttonWD.TabIndex = 35;
			this.buttonWD.Text = "WD - Write DWORD block";
			// 
			// buttonRF
			// 
			this.buttonRF.Enabled = false;
			this.buttonRF.Location = new System.Drawing.Point(146, 70);
			this.buttonRF.Name = "buttonRF";
			this.buttonRF.Size = new System.Drawing.Size(165, 26);
			this.buttonRF.TabIndex = 34;
			this.buttonRF.Text = "RF - Read FLOAT block";
			// 
			// buttonRD
			// 
			this.buttonRD.Enabled = false;
			this.buttonRD.Location = new System.Drawing.Point(146, 45);
			this.buttonRD.Name = "buttonRD";
			this.buttonRD.Size = new System.Drawing.Size(165, 26);
			this.buttonRD.TabIndex = 33;
			this.buttonRD.Text = "RD - Read DWORD block";
			// 
			// buttonWriteBit
			// 
			this.buttonWriteBit.Location = new System.Drawing.Point(317, 173);
			this.buttonWriteBit.Name = "buttonWriteBit";
			this.buttonWriteBit.Size = new System.Drawing.Size(165, 26);
			this.buttonWriteBit.TabIndex = 32;
			this.buttonWriteBit.Text = "WB - Write Bit";
			this.buttonWriteBit.Click += new System.EventHandler(this.buttonWriteBit_Click);
			// 
			// buttonWriteWordBlock
			// 
			this.buttonWriteWordBlock.Location = new System.Drawing.Point(317, 20);
			this.buttonWriteWordBlock.Name = "buttonWriteWordBlock";
			this.buttonWriteWordBlock.Size = new System.Drawing.Size(165, 26);
			this.buttonWriteWordBlock.TabIndex = 31;
			this.buttonWriteWordBlock.Text = "WW - Write WORD block";
			this.buttonWriteWordBlock.Click += new System.EventHandler(this.buttonWriteWordBlock_Click);
			// 
			// buttonReadWordBlock
			// 
			this.buttonReadWordBlock.Location = new System.Drawing.Point(146, 20);
			this.buttonReadWordBlock.Name = "buttonReadWordBlock";
			this.buttonReadWordBlock.Size = new System.Drawing.Size(165, 26);
			this.buttonReadWordBlock.TabIndex = 30;
			this.buttonReadWordBlock.Text = "RW - Read WORD block";
			this.buttonReadWordBlock.Click += new System.EventHandler(this.buttonReadWordBlock_Click);
			// 
			// buttonConnect
			// 
			this.buttonConnect.Location = new System.Drawing.Point(18, 20);
			this.buttonConnect.Name = "buttonConnect";
			this.buttonConnect.Size = new System.Drawing.Size(101, 60);
			this.buttonConnect.TabIndex = 44;
			this.buttonConnect.Text = "Connect";
			this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
			// 
			// buttonDisconnect
			// 
			this.buttonDisconnect.Location = new System.Drawing.Point(18, 86);
			this.buttonDisconnect.Name = "buttonDisconnect";
			this.buttonDisconnect.Size = new System.Drawing.Size(101, 60);
			this.buttonDisconnect.TabIndex = 45;
			this.buttonDisconnect.Text = "Disconnect";
			this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
			// 
			// labelConnect
			// 
			this.labelConnect.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.labelConnect.Location = new System.Drawing.Point(7, 235);
			this.labelConnect.Name = "labelConnect";
			this.labelConnect.Size = new System.Drawing.Size(195, 20);
			this.labelConnect.Text = "label2";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.label2.Location = new System.Drawing.Point(261, 235);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(275, 20);
			this.label2.Text = "label2";
			// 
			// buttonConfig
			// 
			this.buttonConfig.Location = new System.Drawing.Point(542, 215);
			this.buttonConfig.Name = "buttonConfig";
			this.buttonConfig.Size = new System.Drawing.Size(89, 40);
			this.buttonConfig.TabIndex = 49;
			this.buttonConfig.Text = "Config";
			this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
			// 
			// FormMain
			// 
			
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 368);
			this.Controls.Add(this.buttonConfig);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labelConnect);
			this.Controls.Add(this.buttonDisconnect);
			this.Controls.Add(this.buttonConnect);
			this.Controls.Add(this.buttonWT);
			this.Controls.Add(this.buttonWU);
			this.Controls.Add(this.buttonWL);
			this.Controls.Add(this.buttonRT);
			this.Controls.Add(this.buttonRU);
			this.Controls.Add(this.buttonRL);
			this.Controls.Add(this.buttonWF);
			this.Controls.Add(this.buttonWD);
			this.Controls.Add(this.buttonRF);
			this.Controls.Add(this.buttonRD);
			this.Controls.Add(this.buttonWriteBit);
			this.Controls.Add(this.buttonWriteWordBlock);
			this.Controls.Add(this.buttonReadWordBlock);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonSetVersion);
			this.Name = "FormMain";
			this.Text = "RALRETIA Client Sample";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.Closed += new System.EventHandler(this.FormMain_Closed);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
