/*
 * Lets the user edit the text box through a numeric keypad dialog. Clicking the button creates the
 * dialog and seeds it with the box's current text. The box is overwritten with the dialog's value
 * only when the dialog returns OK, so Cancel leaves the text unchanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using KeyPadNumeric;

namespace KeyPadNumeric
{
	public class Form1 : Form
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button buttonKeypad;

		private System.ComponentModel.IContainer components = null;
	
		public Form1()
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
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.buttonKeypad = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(62, 68);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(100, 23);
			this.textBox1.TabIndex = 0;
			// 
			// buttonKeypad
			// 
			this.buttonKeypad.Location = new System.Drawing.Point(186, 46);
			this.buttonKeypad.Name = "buttonKeypad";
			this.buttonKeypad.Size = new System.Drawing.Size(99, 80);
			this.buttonKeypad.TabIndex = 1;
			this.buttonKeypad.Text = "KeyPad";
			this.buttonKeypad.Click += new System.EventHandler(this.buttonKeypad_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(402, 243);
			this.Controls.Add(this.buttonKeypad);
			this.Controls.Add(this.textBox1);
			this.Name = "Form1";
			this.Text = "Form1";
			this.ResumeLayout(false);

		}
		#endregion
		
		private void buttonKeypad_Click(object sender, EventArgs e) 
		{
			FormKeyPadNumeric f = new FormKeyPadNumeric();
			f.SetValue(textBox1.Text);
			if (f.ShowDialog() == DialogResult.OK)
			{
				textBox1.Text = f.GetValue();
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here,
			// after GetValue has already been read.
			f.Dispose();
		}
	}
}
