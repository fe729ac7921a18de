/*
 * A modal numeric keypad that builds a value as text in a single label. The caller seeds the label
 * with SetValue before ShowDialog and reads it back with GetValue afterwards. Each digit button
 * appends through AddNumber, while the point, minus, backspace and delete handlers apply their own
 * rules to the same text. OK sets the dialog result and closes the form, and the Cancel button
 * closes it with Cancel through its DialogResult property.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace KeyPadNumeric
{
	public class FormKeyPadNumeric : Form
	{
		private System.Windows.Forms.Button buttonNumberMinus;
		private System.Windows.Forms.Button buttonNumberDelete;
		private System.Windows.Forms.Button buttonNumberBackSpace;
		private System.Windows.Forms.Button buttonNumberPoint;
		private System.Windows.Forms.Button buttonNumber3;
		private System.Windows.Forms.Button buttonNumber6;
		private System.Windows.Forms.Button buttonNumber9;
		private System.Windows.Forms.Button buttonNumber00;
		private System.Windows.Forms.Button buttonNumber2;
		private System.Windows.Forms.Button buttonNumber5;
		private System.Windows.Forms.Button buttonNumber8;
		private System.Windows.Forms.Button buttonNumber0;
		private System.Windows.Forms.Button buttonNumber1;
		private System.Windows.Forms.Button buttonNumber4;
		private System.Windows.Forms.Button buttonNumber7;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// The label's Text is the only store of the value being edited; every handler reads or
		/// rewrites it, and GetValue returns it unchanged.
		/// </summary>
		private Galvefen.Forms.GalvefenLabel galvefenLabelValue;

		private System.ComponentModel.IContainer components = null;
	
		public FormKeyPadNumeric()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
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
			this.buttonNumberMinus = new System.Windows.Forms.Button();
			this.buttonNumberDelete = new System.Windows.Forms.Button();
			this.buttonNumberBackSpace = new System.Windows.Forms.Button();
			this.buttonNumberPoint = new System.Windows.Forms.Button();
			this.buttonNumber3 = new System.Windows.Forms.Button();
			this.buttonNumber6 = new System.Windows.Forms.Button();
			this.buttonNumber9 = new System.Windows.Forms.Button();
			this.buttonNumber00 = new System.Windows.Forms.Button();
			this.buttonNumber2 = new System.Windows.Forms.Button();
			this.buttonNumber5 = new System.Windows.Forms.Button();
			this.buttonNumber8 = new System.Windows.Forms.Button();
			this.buttonNumber0 = new System.Windows.Forms.Button();
			this.buttonNumber1 = new System.Windows.Forms.Button();
			this.buttonNumber4 = new System.Windows.Forms.Button();
			this.buttonNumber7 = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.galvefenLabelValue = new Galvefen.Forms.GalvefenLabel();
			this.SuspendLayout();
			// 
			// buttonNumberMinus
			// 
			this.buttonNumberMinus.Location = new System.Drawing.Point(194, 114);
			this.buttonNumberMinus.Name = "buttonNumberMinus";
			this.buttonNumberMinus.Size = new System.Drawing.Size(52, 46);
			this.buttonNumberMinus.TabIndex = 49;
			this.buttonNumberMinus.Text = "-";
			this.buttonNumberMinus.Click += new System.EventHandler(this.buttonNumberMinus_Click);
			// 
			// buttonNumberDelete
			// 
			this.buttonNumberDelete.Location = new System.Drawing.Point(252, 62);
			this.buttonNumberDelete.Name = "buttonNumberDelete";
			this.buttonNumberDelete.Size = new System.Drawing.Size(52, 46);
			this.buttonNumberDelete.TabIndex = 48;
			this.buttonNumberDelete.Text = "Del";
			this.buttonNumberDelete.Click += new System.EventHandler(this.buttonNumberDelete_Click);
			// 
			// buttonNumberBackSpace
			// 
			this.buttonNumberBackSpace.Location = new System.Drawing.Point(194, 62);
			this.buttonNumberBackSpace.Name = "buttonNumberBackSpace";
			this.buttonNumberBackSpace.Size = new System.Drawing.Size(52, 46);
			this.buttonNumberBackSpace.TabIndex = 47;
			this.buttonNumberBackSpace.Text = "<-";
			this.buttonNumberBackSpace.Click += new System.EventHandler(this.buttonNumberBackSpace_Click);
			// 
			// buttonNumberPoint
			// 
			this.buttonNumberPoint.Location = new System.Drawing.Point(132, 218);
			this.buttonNumberPoint.Name = "buttonNumberPoint";
			this.buttonNumberPoint.Size = new System.Drawing.Size(52, 46);
			this.buttonNumberPoint.TabIndex = 46;
			this.buttonNumberPoint.Text = ".";
			this.buttonNumberPoint.Click += new System.EventHandler(this.buttonNumberPoint_Click);
			// 
			// buttonNumber3
			// 
			this.buttonNumber3.Location = new System.Drawing.Point(132, 166);
			this.buttonNumber3.Name = "buttonNumber3";
			this.buttonNumber3.Size = new System.Drawing.Size(52, 46);
			this.buttonNumber3.TabIndex = 45;
			this.buttonNumber3.Text = "3";
			this.buttonNumber3.Click += new System.EventHandler(this.buttonNumber3_Click);
			// 
			// buttonNumber6
			// 
			this.buttonNumber6.Location = new System.Drawing.Point(132, 114);
			this.buttonNumber6.Name = "buttonNumber6";
			this.buttonNumber6.Size = new System.Drawing.Size(52, 46);
			this.buttonNumber6.TabIndex = 44;
			this.buttonNumber6.Text = "6";
			this.buttonNumber6.Click += new System.EventHandler(this.buttonNumber6_Click);
			// 
			// buttonNumber9
			// 
			this.buttonNumber9.Location = new System.Drawing.Point(132, 62);
			this.buttonNumber9.Name = "buttonNumber9";
			this.buttonNumber9.Size = new System.Drawing.Size(52, 46);
			this.buttonNumber9.TabIndex = 43;
			this.buttonNumber9.Text = "9";
			this.buttonNumber9.Click += new System.EventHandler(this.buttonNumber9_Click);
			// 
			// buttonNumber00
			// 
			this.buttonNumber00.Location = new System.Drawing.Point(74, 218);
			this.buttonNumber00.Name = "buttonNumber00";
			this.buttonNumber00.Size = new System.Drawing.Size(52, 46);
			this.buttonNumber00.TabIndex = 42;
			this.buttonNumber00.Text = "00";
			this.buttonNumber00.Click += new System.EventHandler(this.buttonNumber00_Click);
			// 
			// buttonNumber2
			// 
			this.buttonNumber2.Location = new System.Drawing.Point(74, 166);
			this.buttonNumber2.Name = "buttonNumber2";
			this.buttonNumber2.Size = new System.Drawing.Size(52, 46);
			this.buttonNumber2.TabIndex = 41;
			this.buttonNumber2.Text = "2";
			this.buttonNumber2.Click += new System.EventHandler(this.buttonNumber2_Click);
			// 
			// buttonNumber5
			// 
			this.buttonNumber5.Location = new System.Drawing.Point(74, 114);
			this.buttonNumber5.Name = "buttonNumber5";
			this.buttonNumber5.Size = new System.Drawing.Size(52, 46);
			this.buttonNumber5.TabIndex = 40;
			this.buttonNumber5.Text = "5";
			this.buttonNumber5.Click += new System.EventHandler(this.buttonNumber5_Click);
			// 
			// buttonNumber8
			// 
			this.buttonNumber8.Location = new System.Drawing.Point(74, 62);
			this.buttonNumber8.Name = "buttonNumber8";
			this.buttonNumber8.Size = new System.Drawing.Size(52, 46);
			this.buttonNumber8.TabIndex = 39;
			this.buttonNumber8.Text = "8";
			this.buttonNumber8.Click += new System.EventHandler(this.buttonNumber8_Click);
			// 
			// buttonNumber0
			// 
			this.buttonNumber0.Location = new System.Drawing.Point(16, 218);
			this.buttonNumber0.Name = "buttonNumber0";
			this.buttonNumber0.Size = new System.Drawing.Size(52, 46);
			this.buttonNumber0.TabIndex = 38;
			this.buttonNumber0.Text = "0";
			this.buttonNumber0.Click += new System.EventHandler(this.buttonNumber0_Click);
			// 
			// buttonNumber1
			// 
			this.buttonNumber1.Location = new System.Drawing.Point(16, 166);
			this.buttonNumber1.Name = "buttonNumber1";
			this.buttonNumber1.Size = new System.Drawing.Size(52, 46);
			this.buttonNumber1.TabIndex = 37;
			this.buttonNumber1.Text = "1";
			this.buttonNumber1.Click += new System.EventHandler(this.buttonNumber1_Click);
			// 
			// buttonNumber4
			// 
			this.buttonNumber4.Location = new System.Drawing.Point(16, 114);
			this.buttonNumber4.Name = "buttonNumber4";
			this.buttonNumber4.Size = new System.Drawing.Size(52, 46);
			this.buttonNumber4.TabIndex = 36;
			this.buttonNumber4.Text = "4";
			this.buttonNumber4.Click += new System.EventHandler(this.buttonNumber4_Click);
			// 
			// buttonNumber7
			// 
			this.buttonNumber7.Location = new System.Drawing.Point(16, 62);
			this.buttonNumber7.Name = "buttonNumber7";
			this.buttonNumber7.Size = new System.Drawing.Size(52, 46);
			this.buttonNumber7.TabIndex = 35;
			this.buttonNumber7.Text = "7";
			this.buttonNumber7.Click += new System.EventHandler(this.buttonNumber7_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(194, 166);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(110, 46);
			this.buttonOK.TabIndex = 33;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(194, 218);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(110, 46);
			this.buttonCancel.TabIndex = 34;
			this.buttonCancel.Text = "Cancel";
			// 
			// galvefenLabelValue
			// 
			this.galvefenLabelValue.BackColor = System.Drawing.Color.White;
			this.galvefenLabelValue.BackgroundControl = null;
			this.galvefenLabelValue.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Regular);
			this.galvefenLabelValue.Location = new System.Drawing.Point(16, 13);
			this.galvefenLabelValue.Name = "galvefenLabelValue";
			this.galvefenLabelValue.Size = new System.Drawing.Size(288, 43);
			this.galvefenLabelValue.TabIndex = 50;
			this.galvefenLabelValue.Text = "galvefenLabel1";
			this.galvefenLabelValue.TextAlignHorz = System.Drawing.StringAlignment.Center;
			this.galvefenLabelValue.TextAlignVert = System.Drawing.StringAlignment.Center;
			// 
			// FormKeyPadNumeric
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(324, 282);
			this.Controls.Add(this.galvefenLabelValue);
			this.Controls.Add(this.buttonNumberMinus);
			this.Controls.Add(this.buttonNumberDelete);
			this.Controls.Add(this.buttonNumberBackSpace);
			this.Controls.Add(this.buttonNumberPoint);
			this.Controls.Add(this.buttonNumber3);
			this.Controls.Add(this.buttonNumber6);
			this.Controls.Add(this.buttonNumber9);
			this.Controls.Add(this.buttonNumber00);
			this.Controls.Add(this.buttonNumber2);
			this.Controls.Add(this.buttonNumber5);
			this.Controls.Add(this.buttonNumber8);
			this.Controls.Add(this.buttonNumber0);
			this.Controls.Add(this.buttonNumber1);
			this.Controls.Add(this.buttonNumber4);
			this.Controls.Add(this.buttonNumber7);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Name = "FormKeyPadNumeric";
			this.Text = "FormKeyPadNumeric";
			this.ResumeLayout(false);

		}
		#endregion

		public string GetValue()
		{
			return galvefenLabelValue.Text;
		}
		
		public void SetValue(string value)
		{
			galvefenLabelValue.Text = value;
		}
		
		/// <summary>
		/// Appends at the end with no limit on length or digit count; for example, "12" followed by
		/// the "00" button becomes "1200".
		/// </summary>
		private void AddNumber(string ch)
		{
			galvefenLabelValue.Text += ch;
		}
		
		private void buttonNumber0_Click(object sender, EventArgs e) 
		{
			AddNumber("0");
		}
		
		private void buttonNumber1_Click(object sender, EventArgs e) 
		{
			AddNumber("1");
		}
		
		private void buttonNumber2_Click(object sender, EventArgs e) 
		{
			AddNumber("2");
		}
		
		private void buttonNumber3_Click(object sender, EventArgs e) 
		{
			AddNumber("3");
		}
		
		private void buttonNumber4_Click(object sender, EventArgs e) 
		{
			AddNumber("4");
		}
		
		private void buttonNumber5_Click(object sender, EventArgs e) 
		{
			AddNumber("5");
		}
		
		private void buttonNumber6_Click(object sender, EventArgs e) 
		{
			AddNumber("6");
		}
		
		private void buttonNumber7_Click(object sender, EventArgs e) 
		{
			AddNumber("7");
		}
		
		private void buttonNumber8_Click(object sender, EventArgs e) 
		{
			AddNumber("8");
		}
		
		private void buttonNumber9_Click(object sender, EventArgs e) 
		{
			AddNumber("9");
		}
		
		private void buttonNumber00_Click(object sender, EventArgs e) 
		{
			AddNumber("00");
		}
		
		private void buttonNumberPoint_Click(object sender, EventArgs e) 
		{
			// Allows at most one decimal point: with "3.5" a second press does nothing, and with
			// empty text it produces ".".
			if (galvefenLabelValue.Text.IndexOf('.') != -1) return;
			AddNumber(".");
		}
		
		private void buttonNumberBackSpace_Click(object sender, EventArgs e) 
		{
			// Without this guard, Substring would get a length of -1 on empty text and throw;
			// otherwise one character is dropped, so "12.5" becomes "12.".
			if (galvefenLabelValue.Text.Length <= 0) return;
			galvefenLabelValue.Text = galvefenLabelValue.Text.Substring(0, galvefenLabelValue.Text.Length - 1);
		}

		private void buttonNumberDelete_Click(object sender, EventArgs e) 
		{
			galvefenLabelValue.Text = "";
		}
		
		private void buttonNumberMinus_Click(object sender, EventArgs e) 
		{
			// Minus is accepted only as the first character: on empty text it gives "-", but after
			// "5" the press is ignored.
			if (galvefenLabelValue.Text.Length > 0) return;
			AddNumber("-");
		}
		
		private void buttonOK_Click(object sender, EventArgs e) 
		{
			// Setting DialogResult is what makes the caller's ShowDialog return OK. Cancel needs
			// no handler because its button's DialogResult property closes the form with Cancel.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
