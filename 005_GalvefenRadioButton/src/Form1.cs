/*
 * Builds a borderless 800x480 screen from Galvefen controls: two group boxes of four radio buttons
 * each, two loose radio buttons, a check box, an Exit button and a background image loaded from
 * the form's resources. The constructor lays everything out through InitializeComponent, and the
 * Exit click handler closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalvefenRadioButton {
	public class Form1 : System.Windows.Forms.Form {
		/// <summary>
		/// Given as BackgroundControl to galvefenGroupBox2 and its four radio buttons; every other
		/// control leaves it null.
		/// </summary>
		private Galvefen.Forms.GalvefenBackground galvefenBackground1;
		private Galvefen.Forms.GalvefenGroupBox galvefenGroupBox1;
		private Galvefen.Forms.GalvefenButton galvefenButtonClose;
		private Galvefen.Forms.GalvefenRadioButton galvefenRadioButton4;
		private Galvefen.Forms.GalvefenRadioButton galvefenRadioButton3;
		private Galvefen.Forms.GalvefenRadioButton galvefenRadioButton2;
		private Galvefen.Forms.GalvefenRadioButton galvefenRadioButton1;
		private Galvefen.Forms.GalvefenGroupBox galvefenGroupBox2;
		private Galvefen.Forms.GalvefenRadioButton galvefenRadioButton5;
		private Galvefen.Forms.GalvefenRadioButton galvefenRadioButton6;
		private Galvefen.Forms.GalvefenRadioButton galvefenRadioButton7;
		private Galvefen.Forms.GalvefenRadioButton galvefenRadioButton8;
		private Galvefen.Forms.GalvefenRadioButton galvefenRadioButton9;
		private SmartX.SmartWatchDog smartWatchDog1;
		private Galvefen.Forms.GalvefenCheckBox galvefenCheckBox1;
		private Galvefen.Forms.GalvefenRadioButton galvefenRadioButton10;
		#region Dispose

		protected override void Dispose(bool disposing) 
		{
			// components starts as null and InitializeComponent never assigns it, so this check
			// keeps Dispose from throwing.
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components = null;	
		/// <summary>
		/// galvefenBackground1 is added to Controls last, which puts it at the back of the z-order so
		/// every other control stays visible over the 800x480 image.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.galvefenRadioButton9 = new Galvefen.Forms.GalvefenRadioButton();
			this.galvefenGroupBox2 = new Galvefen.Forms.GalvefenGroupBox();
			this.galvefenBackground1 = new Galvefen.Forms.GalvefenBackground();
			this.galvefenRadioButton5 = new Galvefen.Forms.GalvefenRadioButton();
			this.galvefenRadioButton6 = new Galvefen.Forms.GalvefenRadioButton();
			this.galvefenRadioButton7 = new Galvefen.Forms.GalvefenRadioButton();
			this.galvefenRadioButton8 = new Galvefen.Forms.GalvefenRadioButton();
			this.galvefenButtonClose = new Galvefen.Forms.GalvefenButton();
			this.galvefenGroupBox1 = new Galvefen.Forms.GalvefenGroupBox();
			this.galvefenRadioButton4 = new Galvefen.Forms.GalvefenRadioButton();
			this.galvefenRadioButton3 = new Galvefen.Forms.GalvefenRadioButton();
			this.galvefenRadioButton2 = new Galvefen.Forms.GalvefenRadioButton();
			this.galvefenRadioButton1 = new Galvefen.Forms.GalvefenRadioButton();
			this.smartWatchDog1 = new SmartX.SmartWatchDog();
			this.galvefenCheckBox1 = new Galvefen.Forms.GalvefenCheckBox();
			this.galvefenRadioButton10 = new Galvefen.Forms.GalvefenRadioButton();
			this.galvefenGroupBox2.SuspendLayout();
			this.galvefenGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// galvefenRadioButton9
			// 
			this.galvefenRadioButton9.BackgroundControl = null;
			this.galvefenRadioButton9.ButtonStyle = Galvefen.Forms.GalvefenRadioButtonStyle.Circle;
			this.galvefenRadioButton9.Checked = false;
			this.galvefenRadioButton9.Font = new System.Drawing.Font("Arial", 17F);
			this.galvefenRadioButton9.ImageChecked = null;
			this.galvefenRadioButton9.ImageColorKey = new System.Drawing.Point(0, 0);
			this.galvefenRadioButton9.ImageUnchecked = null;
			this.galvefenRadioButton9.Location = new System.Drawing.Point(408, 207);
			this.galvefenRadioButton9.Name = "galvefenRadioButton9";
			this.galvefenRadioButton9.Size = new System.Drawing.Size(232, 42);
			this.galvefenRadioButton9.TabIndex = 8;
			this.galvefenRadioButton9.Text = "galvefenRadioButton9";
			// 
			// galvefenGroupBox2
			// 
			this.galvefenGroupBox2.BackgroundControl = this.galvefenBackground1;
			this.galvefenGroupBox2.Controls.Add(this.galvefenRadioButton5);
			this.galvefenGroupBox2.Controls.Add(this.galvefenRadioButton6);
			this.galvefenGroupBox2.Controls.Add(this.galvefenRadioButton7);
			this.galvefenGroupBox2.Controls.Add(this.galvefenRadioButton8);
			this.galvefenGroupBox2.FrameColor = System.Drawing.Color.Black;
			this.galvefenGroupBox2.FrameStyle = Galvefen.Forms.GalvefenGroupBox.EnumFrameStyle.Underline;
			this.galvefenGroupBox2.FrameThickness = 1;
			this.galvefenGroupBox2.Location = new System.Drawing.Point(210, 124);
			this.galvefenGroupBox2.Name = "galvefenGroupBox2";
			this.galvefenGroupBox2.Size = new System.Drawing.Size(170, 150);
			this.galvefenGroupBox2.TabIndex = 4;
			this.galvefenGroupBox2.Text = "Radio Button Style";
			// 
			// galvefenBackground1
			// 
			this.galvefenBackground1.Image = ((System.Drawing.Image)(resources.GetObject("galvefenBackground1.Image")));
			this.galvefenBackground1.Location = new System.Drawing.Point(0, 0);
			this.galvefenBackground1.Name = "galvefenBackground1";
			this.galvefenBackground1.ScreenSize = Galvefen.Forms.GalvefenBackground.EnumScreenSize._800x480;
			this.galvefenBackground1.Size = new System.Drawing.Size(800, 480);
			this.galvefenBackground1.TabIndex = 0;
			this.galvefenBackground1.Text = "galvefenBackground1";
			// 
			// galvefenRadioButton5
			// 
			this.galvefenRadioButton5.BackgroundControl = this.galvefenBackground1;
			this.galvefenRadioButton5.ButtonStyle = Galvefen.Forms.GalvefenRadioButtonStyle.PopRectangle;
			this.galvefenRadioButton5.Checked = false;
			this.galvefenRadioButton5.ImageChecked = null;
			this.galvefenRadioButton5.ImageColorKey = new System.Drawing.Point(0, 0);
			this.galvefenRadioButton5.ImageUnchecked = null;
			this.galvefenRadioButton5.Location = new System.Drawing.Point(8, 113);
			this.galvefenRadioButton5.Name = "galvefenRadioButton5";
			this.galvefenRadioButton5.Size = new System.Drawing.Size(150, 24);
			this.galvefenRadioButton5.TabIndex = 3;
			this.galvefenRadioButton5.Text = "PopRectangle";
			// 
			// galvefenRadioButton6
			// 
			this.galvefenRadioButton6.BackgroundControl = this.galvefenBackground1;
			this.galvefenRadioButton6.ButtonStyle = Galvefen.Forms.GalvefenRadioButtonStyle.PushRectangle;
			this.galvefenRadioButton6.Checked = true;
			this.galvefenRadioButton6.ImageChecked = null;
			this.galvefenRadioButton6.ImageColorKey = new System.Drawing.Point(0, 0);
			this.galvefenRadioButton6.ImageUnchecked = null;
			this.galvefenRadioButton6.Location = new System.Drawing.Point(8, 83);
			this.galvefenRadioButton6.Name = "galvefenRadioButton6";
			this.galvefenRadioButton6.Size = new System.Drawing.Size(150, 24);
			this.galvefenRadioButton6.TabIndex = 2;
			this.galvefenRadioButton6.Text = "PushRectangle";
			// 
			// galvefenRadioButton7
			// 
			this.galvefenRadioButton7.BackgroundControl = this.galvefenBackground1;
			this.galvefenRadioButton7.ButtonStyle = Galvefen.Forms.GalvefenRadioButtonStyle.Rectangle;
			this.galvefenRadioButton7.Checked = false;
			this.galvefenRadioButton7.ImageChecked = null;
			this.galvefenRadioButton7.ImageColorKey = new System.Drawing.Point(0, 0);
			this.galvefenRadioButton7.ImageUnchecked = null;
			this.galvefenRadioButton7.Location = new System.Drawing.Point(8, 53);
			this.galvefenRadioButton7.Name = "galvefenRadioButton7";
			this.galvefenRadioButton7.Size = new System.Drawing.Size(150, 24);
			this.galvefenRadioButton7.TabIndex = 1;
			this.galvefenRadioButton7.Text = "Rectangle";
			// 
			// galvefenRadioButton8
			// 
			this.galvefenRadioButton8.BackgroundControl = this.galvefenBackground1;
			this.galvefenRadioButton8.ButtonStyle = Galvefen.Forms.GalvefenRadioButtonStyle.Circle;
			this.galvefenRadioButton8.Checked = false;
			this.galvefenRadioButton8.ImageChecked = null;
			this.galvefenRadioButton8.ImageColorKey = new System.Drawing.Point(0, 0);
			this.galvefenRadioButton8.ImageUnchecked = null;
			this.galvefenRadioButton8.Location = new System.Drawing.Point(8, 23);
			this.galvefenRadioButton8.Name = "galvefenRadioButton8";
			this.galvefenRadioButton8.Size = new System.Drawing.Size(150, 24);
			this.galvefenRadioButton8.TabIndex = 0;
			this.galvefenRadioButton8.Text = "Circle";
			// 
			// galvefenButtonClose
			// 
			this.galvefenButtonClose.BackgroundControl = null;
			this.galvefenButtonClose.ButtonMode = Galvefen.Forms.GalvefenButtonMode.SnapShot;
			this.galvefenButtonClose.Checked = false;
			this.galvefenButtonClose.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.galvefenButtonClose.ImageColorKey = new System.Drawing.Point(0, 0);
			this.galvefenButtonClose.ImageDown = null;
			this.galvefenButtonClose.ImageUp = null;
			this.galvefenButtonClose.Location = new System.Drawing.Point(332, 368);
			this.galvefenButtonClose.Name = "galvefenButtonClose";
			this.galvefenButtonClose.Size = new System.Drawing.Size(136, 46);
			this.galvefenButtonClose.SizeMode = Galvefen.Forms.GalvefenSizeMode.Both;
			this.galvefenButtonClose.TabIndex = 5;
			this.galvefenButtonClose.Text = "Exit";
			this.galvefenButtonClose.Click += new System.EventHandler(this.galvefenButtonClose_Click);
			// 
			// galvefenGroupBox1
			// 
			this.galvefenGroupBox1.BackgroundControl = null;
			this.galvefenGroupBox1.Controls.Add(this.galvefenRadioButton4);
			this.galvefenGroupBox1.Controls.Add(this.galvefenRadioButton3);
			this.galvefenGroupBox1.Controls.Add(this.galvefenRadioButton2);
			this.galvefenGroupBox1.Controls.Add(this.galvefenRadioButton1);
			this.galvefenGroupBox1.FrameColor = System.Drawing.Color.Black;
			this.galvefenGroupBox1.FrameStyle = Galvefen.Forms.GalvefenGroupBox.EnumFrameStyle.Underline;
			this.galvefenGroupBox1.FrameThickness = 1;
			this.galvefenGroupBox1.Location = new System.Drawing.Point(21, 124);
			this.galvefenGroupBox1.Name = "galvefenGroupBox1";
			this.galvefenGroupBox1.Size = new System.Drawing.Size(170, 150);
			this.galvefenGroupBox1.TabIndex = 1;
			this.galvefenGroupBox1.Text = "galvefenGroupBox1";
			// 
			// galvefenRadioButton4
			// 
			this.galvefenRadioButton4.BackgroundControl = null;
			this.galvefenRadioButton4.ButtonStyle = Galvefen.Forms.GalvefenRadioButtonStyle.Circle;
			this.galvefenRadioButton4.Checked = true;
			this.galvefenRadioButton4.ImageChecked = null;
			this.galvefenRadioButton4.ImageColorKey = new System.Drawing.Point(0, 0);
			this.galvefenRadioButton4.ImageUnchecked = null;
			this.galvefenRadioButton4.Location = new System.Drawing.Point(8, 113);
			this.galvefenRadioButton4.Name = "galvefenRadioButton4";
			this.galvefenRadioButton4.Size = new System.Drawing.Size(150, 24);
			this.galvefenRadioButton4.TabIndex = 3;
			this.galvefenRadioButton4.Text = "galvefenRadioButton4";
			// 
			// galvefenRadioButton3
			// 
			this.galvefenRadioButton3.BackgroundControl = null;
			this.galvefenRadioButton3.ButtonStyle = Galvefen.Forms.GalvefenRadioButtonStyle.Circle;
			this.galvefenRadioButton3.Checked = false;
			this.galvefenRadioButton3.ImageChecked = null;
			this.galvefenRadioButton3.ImageColorKey = new System.Drawing.Point(0, 0);
			this.galvefenRadioButton3.ImageUnchecked = null;
			this.galvefenRadioButton3.Location = new System.Drawing.Point(8, 83);
			this.galvefenRadioButton3.Name = "galvefenRadioButton3";
			this.galvefenRadioButton3.Size = new System.Drawing.Size(150, 24);
			this.galvefenRadioButton3.TabIndex = 2;
			this.galvefenRadioButton3.Text = "galvefenRadioButton3";
			// 
			// galvefenRadioButton2
			// 
			this.galvefenRadioButton2.BackgroundControl = null;
			this.galvefenRadioButton2.ButtonStyle = Galvefen.Forms.GalvefenRadioButtonStyle.Circle;
			this.galvefenRadioButton2.Checked = false;
			this.galvefenRadioButton2.ImageChecked = null;
			this.galvefenRadioButton2.ImageColorKey = new System.Drawing.Point(0, 0);
			this.galvefenRadioButton2.ImageUnchecked = null;
			this.galvefenRadioButton2.Location = new System.Drawing.Point(8, 53);
			this.galvefenRadioButton2.Name = "galvefenRadioButton2";
			this.galvefenRadioButton2.Size = new System.Drawing.Size(150, 24);
			this.galvefenRadioButton2.TabIndex = 1;
			this.galvefenRadioButton2.Text = "galvefenRadioButton2";
			// 
			// galvefenRadioButton1
			// 
			this.galvefenRadioButton1.BackgroundControl = null;
			this.galvefenRadioButton1.ButtonStyle = Galvefen.Forms.GalvefenRadioButtonStyle.Circle;
			this.galvefenRadioButton1.Checked = false;
			this.galvefenRadioButton1.ImageChecked = null;
			this.galvefenRadioButton1.ImageColorKey = new System.Drawing.Point(0, 0);
			this.galvefenRadioButton1.ImageUnchecked = null;
			this.galvefenRadioButton1.Location = new System.Drawing.Point(8, 23);
			this.galvefenRadioButton1.Name = "galvefenRadioButton1";
			this.galvefenRadioButton1.Size = new System.Drawing.Size(150, 24);
			this.galvefenRadioButton1.TabIndex = 0;
			this.galvefenRadioButton1.Text = "galvefenRadioButton1";
			// 
			// smartWatchDog1
			// 
			this.smartWatchDog1.DebugMode = false;
			this.smartWatchDog1.RebootInterval = 0L;
			// 
			// galvefenCheckBox1
			// 
			this.galvefenCheckBox1.BackgroundControl = null;
			this.galvefenCheckBox1.Checked = false;
			this.galvefenCheckBox1.ImageChecked = null;
			this.galvefenCheckBox1.ImageColorKey = new System.Drawing.Point(0, 0);
			this.galvefenCheckBox1.ImageUnchecked = null;
			this.galvefenCheckBox1.Location = new System.Drawing.Point(417, 134);
			this.galvefenCheckBox1.Name = "galvefenCheckBox1";
			this.galvefenCheckBox1.Size = new System.Drawing.Size(150, 24);
			this.galvefenCheckBox1.TabIndex = 10;
			this.galvefenCheckBox1.Text = "galvefenCheckBox1";
			// 
			// galvefenRadioButton10
			// 
			this.galvefenRadioButton10.BackgroundControl = null;
			this.galvefenRadioButton10.ButtonStyle = Galvefen.Forms.GalvefenRadioButtonStyle.PopRectangle;
			this.galvefenRadioButton10.Checked = false;
			this.galvefenRadioButton10.ImageChecked = null;
			this.galvefenRadioButton10.ImageColorKey = new System.Drawing.Point(0, 0);
			this.galvefenRadioButton10.ImageUnchecked = null;
			this.galvefenRadioButton10.Location = new System.Drawing.Point(210, 305);
			this.galvefenRadioButton10.Name = "galvefenRadioButton10";
			this.galvefenRadioButton10.Size = new System.Drawing.Size(122, 24);
			this.galvefenRadioButton10.TabIndex = 11;
			this.galvefenRadioButton10.Text = "galvefenRadioButton10";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(800, 480);
			this.Controls.Add(this.galvefenRadioButton10);
			this.Controls.Add(this.galvefenCheckBox1);
			this.Controls.Add(this.galvefenRadioButton9);
			this.Controls.Add(this.galvefenGroupBox2);
			this.Controls.Add(this.galvefenButtonClose);
			this.Controls.Add(this.galvefenGroupBox1);
			this.Controls.Add(this.galvefenBackground1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form1";
			this.Text = "GalvefenRadioButton Sample";
			this.galvefenGroupBox2.ResumeLayout(false);
			this.galvefenGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public Form1() {
			//
			// Required for Windows Form Forms support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Wired to the Exit button's Click; closing this form lets Application.Run in Main return.
		/// </summary>
		private void galvefenButtonClose_Click(object sender, System.EventArgs e) {
			this.Close();
			galvefenRadioButton1.ButtonStyle = Galvefen.Forms.GalvefenRadioButtonStyle.Circle;
		}
		
	}
}
