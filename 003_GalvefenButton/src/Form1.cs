/*
 * Builds a borderless 800x480 demo window of Galvefen controls: group boxes of normal, image,
 * toggle and radio-style buttons, two image buttons with caption labels, and an Exit button that
 * closes the form. The constructor runs InitializeComponent, which creates the controls, suspends
 * layout, sets their properties, nests buttons in their group boxes, adds everything to the form
 * and then resumes layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalvefenButton
{
    public class Form1 : System.Windows.Forms.Form
    {
        private Galvefen.Forms.GalvefenGroupBox galvefenGroupBox1;
        private Galvefen.Forms.GalvefenButton galvefenButton4;
        private Galvefen.Forms.GalvefenButton galvefenButtonClose;
        /// <summary>
        /// Image-backed 800x480 control added to the form last; the group boxes and galvefenButton5
        /// name it as their BackgroundControl.
        /// </summary>
        private Galvefen.Forms.GalvefenBackground galvefenBackground1;
        private Galvefen.Forms.GalvefenButton galvefenButton1;
        private Galvefen.Forms.GalvefenGroupBox galvefenGroupBox2;
        private Galvefen.Forms.GalvefenButton galvefenButton2;
        private Galvefen.Forms.GalvefenButton galvefenButton3;
        private Galvefen.Forms.GalvefenGroupBox galvefenGroupBox3;
        private Galvefen.Forms.GalvefenButton galvefenButton6;
        private Galvefen.Forms.GalvefenButton galvefenButton7;
        private Galvefen.Forms.GalvefenButton galvefenButton8;
        private Galvefen.Forms.GalvefenButton galvefenButton5;
        private Galvefen.Forms.GalvefenLabel galvefenLabel1;
        private Galvefen.Forms.GalvefenLabel galvefenLabel2;
        private Galvefen.Forms.GalvefenGroupBox galvefenGroupBox4;
        private Galvefen.Forms.GalvefenButton galvefenButton11;
        private Galvefen.Forms.GalvefenButton galvefenButton9;
        private Galvefen.Forms.GalvefenButton galvefenButton10;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        private void galvefenButtonClose_Click(object sender, System.EventArgs e)
        {
            // Closing this form ends the Application.Run loop started in Program.Main, so the
            // program exits.
            Close();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose call releases the designer components; the finalizer path
            // skips them.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.galvefenGroupBox4 = new Galvefen.Forms.GalvefenGroupBox();
            this.galvefenBackground1 = new Galvefen.Forms.GalvefenBackground();
            this.galvefenButton11 = new Galvefen.Forms.GalvefenButton();
            this.galvefenButton9 = new Galvefen.Forms.GalvefenButton();
            this.galvefenButton10 = new Galvefen.Forms.GalvefenButton();
            this.galvefenLabel2 = new Galvefen.Forms.GalvefenLabel();
            this.galvefenLabel1 = new Galvefen.Forms.GalvefenLabel();
            this.galvefenButton5 = new Galvefen.Forms.GalvefenButton();
            this.galvefenButton8 = new Galvefen.Forms.GalvefenButton();
            this.galvefenGroupBox3 = new Galvefen.Forms.GalvefenGroupBox();
            this.galvefenButton6 = new Galvefen.Forms.GalvefenButton();
            this.galvefenButton7 = new Galvefen.Forms.GalvefenButton();
            this.galvefenGroupBox2 = new Galvefen.Forms.GalvefenGroupBox();
            this.galvefenButton2 = new Galvefen.Forms.GalvefenButton();
            this.galvefenButton3 = new Galvefen.Forms.GalvefenButton();
            this.galvefenButtonClose = new Galvefen.Forms.GalvefenButton();
            this.galvefenGroupBox1 = new Galvefen.Forms.GalvefenGroupBox();
            this.galvefenButton1 = new Galvefen.Forms.GalvefenButton();
            this.galvefenButton4 = new Galvefen.Forms.GalvefenButton();
            this.galvefenGroupBox4.SuspendLayout();
            this.galvefenGroupBox3.SuspendLayout();
            this.galvefenGroupBox2.SuspendLayout();
            this.galvefenGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // galvefenGroupBox4
            // 
            this.galvefenGroupBox4.BackgroundControl = this.galvefenBackground1;
            this.galvefenGroupBox4.Controls.Add(this.galvefenButton11);
            this.galvefenGroupBox4.Controls.Add(this.galvefenButton9);
            this.galvefenGroupBox4.Controls.Add(this.galvefenButton10);
            this.galvefenGroupBox4.FrameColor = System.Drawing.Color.Black;
            this.galvefenGroupBox4.FrameStyle = Galvefen.Forms.GalvefenGroupBox.EnumFrameStyle.HEAVY;
            this.galvefenGroupBox4.FrameThickness = 4;
            this.galvefenGroupBox4.Location = new System.Drawing.Point(533, 224);
            this.galvefenGroupBox4.Name = "galvefenGroupBox4";
            this.galvefenGroupBox4.Size = new System.Drawing.Size(134, 204);
            this.galvefenGroupBox4.TabIndex = 5;
            this.galvefenGroupBox4.Text = "Radio Type";
            // 
            // galvefenBackground1
            // 
            this.galvefenBackground1.Image = ((System.Drawing.Image)(resources.GetObject("galvefenBackground1.Image")));
            this.galvefenBackground1.Location = new System.Drawing.Point(0, 0);
            this.galvefenBackground1.Name = "galvefenBackground1";
            this.galvefenBackground1.ScreenSize = Galvefen.Forms.GalvefenBackground.EnumScreenSize.WVGA;
            this.galvefenBackground1.Size = new System.Drawing.Size(800, 480);
            this.galvefenBackground1.TabIndex = 5;
            this.galvefenBackground1.Text = "galvefenBackground1";
            // 
            // galvefenButton11
            // 
            this.galvefenButton11.BackgroundControl = null;
            this.galvefenButton11.ButtonMode = Galvefen.Forms.GalvefenButtonMode.RADIO2;
            this.galvefenButton11.Checked = false;
            this.galvefenButton11.ImageColorKey = new System.Drawing.Point(0, 0);
            this.galvefenButton11.ImageDown = null;
            this.galvefenButton11.ImageUp = null;
            this.galvefenButton11.Location = new System.Drawing.Point(14, 137);
            this.galvefenButton11.Name = "galvefenButton11";
            this.galvefenButton11.Size = new System.Drawing.Size(100, 50);
            this.galvefenButton11.SizeMode = Galvefen.Forms.GalvefenSizeMode.AUTOSIZECLIP;
            this.galvefenButton11.TabIndex = 5;
            this.galvefenButton11.Text = "Item2";
            // 
            // galvefenButton9
            // 
            this.galvefenButton9.BackgroundControl = null;
            this.galvefenButton9.ButtonMode = Galvefen.Forms.GalvefenButtonMode.RADIO2;
            this.galvefenButton9.Checked = true;
            this.galvefenButton9.ImageColorKey = new System.Drawing.Point(0, 0);
            this.galvefenButton9.ImageDown = null;
            this.galvefenButton9.ImageUp = null;
            this.galvefenButton9.Location = new System.Drawing.Point(14, 81);
            this.galvefenButton9.Name = "galvefenButton9";
            this.galvefenButton9.Size = new System.Drawing.Size(100, 50);
            this.galvefenButton9.SizeMode = Galvefen.Forms.GalvefenSizeMode.AUTOSIZECLIP;
            this.galvefenButton9.TabIndex = 4;
            this.galvefenButton9.Text = "Item1";
            // 
            // galvefenButton10
            // 
            this.galvefenButton10.BackgroundControl = null;
            this.galvefenButton10.ButtonMode = Galvefen.Forms.GalvefenButtonMode.RADIO2;
            this.galvefenButton10.Checked = false;
            this.galvefenButton10.ImageColorKey = new System.Drawing.Point(0, 0);
            this.galvefenButton10.ImageDown = null;
            this.galvefenButton10.ImageUp = null;
            this.galvefenButton10.Location = new System.Drawing.Point(14, 25);
            this.galvefenButton10.Name = "galvefenButton10";
            this.galvefenButton10.Size = new System.Drawing.Size(100, 50);
            this.galvefenButton10.SizeMode = Galvefen.Forms.GalvefenSizeMode.AUTOSIZECLIP;
            this.galvefenButton10.TabIndex = 3;
            this.galvefenButton10.Text = "Item0";
            // 
            // galvefenLabel2
            // 
            this.galvefenLabel2.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(192)));
            this.galvefenLabel2.BackgroundControl = null;
            this.galvefenLabel2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.galvefenLabel2.Location = new System.Drawing.Point(421, 70);
            this.galvefenLabel2.Name = "galvefenLabel2";
            this.galvefenLabel2.Size = new System.Drawing.Size(78, 24);
            this.galvefenLabel2.TabIndex = 10;
            this.galvefenLabel2.Text = "Overlay";
            this.galvefenLabel2.TextAlignHorz = System.Drawing.StringAlignment.Center;
            this.galvefenLabel2.TextAlignVert = System.Drawing.StringAlignment.Center;
            // 
            // galvefenLabel1
            // 
            this.galvefenLabel1.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(192)));
            this.galvefenLabel1.BackgroundControl = null;
            this.galvefenLabel1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.galvefenLabel1.Location = new System.Drawing.Point(326, 70);
            this.galvefenLabel1.Name = "galvefenLabel1";
            this.galvefenLabel1.Size = new System.Drawing.Size(78, 24);
            this.galvefenLabel1.TabIndex = 9;
            this.galvefenLabel1.Text = "Normal";
            this.galvefenLabel1.TextAlignHorz = System.Drawing.StringAlignment.Center;
            this.galvefenLabel1.TextAlignVert = System.Drawing.StringAlignment.Center;
            // 
            // galvefenButton5
            // 
            this.galvefenButton5.BackgroundControl = this.galvefenBackground1;
            this.galvefenButton5.ButtonMode = Galvefen.Forms.GalvefenButtonMode.NORMAL;
            this.galvefenButton5.Checked = false;
            this.galvefenButton5.ImageColorKey = new System.Drawing.Point(0, 0);
            this.galvefenButton5.ImageDown = ((System.Drawing.Image)(resources.GetObject("galvefenButton5.ImageDown")));
            this.galvefenButton5.ImageUp = ((System.Drawing.Image)(resources.GetObject("galvefenButton5.ImageUp")));
            this.galvefenButton5.Location = new System.Drawing.Point(421, 100);
            this.galvefenButton5.Name = "galvefenButton5";
            this.galvefenButton5.Size = new System.Drawing.Size(78, 104);
            this.galvefenButton5.SizeMode = Galvefen.Forms.GalvefenSizeMode.AUTOSIZECLIP;
            this.galvefenButton5.TabIndex = 8;
            this.galvefenButton5.Text = "galvefenButton5";
            // 
            // galvefenButton8
            // 
            this.galvefenButton8.BackgroundControl = null;
            this.galvefenButton8.ButtonMode = Galvefen.Forms.GalvefenButtonMode.NORMAL;
            this.galvefenButton8.Checked = false;
            this.galvefenButton8.ImageColorKey = new System.Drawing.Point(0, 0);
            this.galvefenButton8.ImageDown = ((System.Drawing.Image)(resources.GetObject("galvefenButton8.ImageDown")));
            this.galvefenButton8.ImageUp = ((System.Drawing.Image)(resources.GetObject("galvefenButton8.ImageUp")));
            this.galvefenButton8.Location = new System.Drawing.Point(326, 100);
            this.galvefenButton8.Name = "galvefenButton8";
            this.galvefenButton8.Size = new System.Drawing.Size(78, 104);
            this.galvefenButton8.SizeMode = Galvefen.Forms.GalvefenSizeMode.AUTOSIZECLIP;
            this.galvefenButton8.TabIndex = 7;
            this.galvefenButton8.Text = "galvefenButton8";
            // 
            // galvefenGroupBox3
            // 
            this.galvefenGroupBox3.BackgroundControl = this.galvefenBackground1;
            this.galvefenGroupBox3.Controls.Add(this.galvefenButton6);
            this.galvefenGroupBox3.Controls.Add(this.galvefenButton7);
            this.galvefenGroupBox3.FrameColor = System.Drawing.Color.Black;
            this.galvefenGroupBox3.FrameStyle = Galvefen.Forms.GalvefenGroupBox.EnumFrameStyle.NORMAL;
            this.galvefenGroupBox3.FrameThickness = 4;
            this.galvefenGroupBox3.Location = new System.Drawing.Point(533, 53);
            this.galvefenGroupBox3.Name = "galvefenGroupBox3";
            this.galvefenGroupBox3.Size = new System.Drawing.Size(134, 153);
            this.galvefenGroupBox3.TabIndex = 5;
            this.galvefenGroupBox3.Text = "Button Mode";
            // 
            // galvefenButton6
            // 
            this.galvefenButton6.BackgroundControl = null;
            this.galvefenButton6.ButtonMode = Galvefen.Forms.GalvefenButtonMode.TOGGLE;
            this.galvefenButton6.Checked = true;
            this.galvefenButton6.ImageColorKey = new System.Drawing.Point(0, 0);
            this.galvefenButton6.ImageDown = null;
            this.galvefenButton6.ImageUp = null;
            this.galvefenButton6.Location = new System.Drawing.Point(14, 81);
            this.galvefenButton6.Name = "galvefenButton6";
            this.galvefenButton6.Size = new System.Drawing.Size(100, 50);
            this.galvefenButton6.SizeMode = Galvefen.Forms.GalvefenSizeMode.AUTOSIZECLIP;
            this.galvefenButton6.TabIndex = 4;
            this.galvefenButton6.Text = "Toggle";
            // 
            // galvefenButton7
            // 
            this.galvefenButton7.BackgroundControl = null;
            this.galvefenButton7.ButtonMode = Galvefen.Forms.GalvefenButtonMode.NORMAL;
            this.galvefenButton7.Checked = false;
            this.galvefenButton7.ImageColorKey = new System.Drawing.Point(0, 0);
            this.galvefenButton7.ImageDown = null;
            this.galvefenButton7.ImageUp = null;
            this.galvefenButton7.Location = new System.Drawing.Point(14, 25);
            this.galvefenButton7.Name = "galvefenButton7";
            this.galvefenButton7.Size = new System.Drawing.Size(100, 50);
            this.galvefenButton7.SizeMode = Galvefen.Forms.GalvefenSizeMode.AUTOSIZECLIP;
            this.galvefenButton7.TabIndex = 3;
            this.galvefenButton7.Text = "Normal";
            // 
            // galvefenGroupBox2
            // 
            this.galvefenGroupBox2.BackgroundControl = this.galvefenBackground1;
            this.galvefenGroupBox2.Controls.Add(this.galvefenButton2);
            this.galvefenGroupBox2.Controls.Add(this.galvefenButton3);
            this.galvefenGroupBox2.FrameColor = System.Drawing.Color.Black;
            this.galvefenGroupBox2.FrameStyle = Galvefen.Forms.GalvefenGroupBox.EnumFrameStyle.HEAVY;
            this.galvefenGroupBox2.FrameThickness = 4;
            this.galvefenGroupBox2.Location = new System.Drawing.Point(205, 75);
            this.galvefenGroupBox2.Name = "galvefenGroupBox2";
            this.galvefenGroupBox2.Size = new System.Drawing.Size(106, 173);
            this.galvefenGroupBox2.TabIndex = 5;
            this.galvefenGroupBox2.Text = "Image Button";
            // 
            // galvefenButton2
            // 
            this.galvefenButton2.BackgroundControl = null;
            this.galvefenButton2.ButtonMode = Galvefen.Forms.GalvefenButtonMode.NORMAL;
            this.galvefenButton2.Checked = true;
            this.galvefenButton2.ImageColorKey = new System.Drawing.Point(0, 0);
            this.galvefenButton2.ImageDown = ((System.Drawing.Image)(resources.GetObject("galvefenButton2.ImageDown")));
            this.galvefenButton2.ImageUp = ((System.Drawing.Image)(resources.GetObject("galvefenButton2.ImageUp")));
            this.galvefenButton2.Location = new System.Drawing.Point(14, 93);
            this.galvefenButton2.Name = "galvefenButton2";
            this.galvefenButton2.Size = new System.Drawing.Size(60, 60);
            this.galvefenButton2.SizeMode = Galvefen.Forms.GalvefenSizeMode.AUTOSIZECLIP;
            this.galvefenButton2.TabIndex = 4;
            this.galvefenButton2.Text = "galvefenButton2";
            // 
            // galvefenButton3
            // 
            this.galvefenButton3.BackgroundControl = null;
            this.galvefenButton3.ButtonMode = Galvefen.Forms.GalvefenButtonMode.NORMAL;
            this.galvefenButton3.Checked = false;
            this.galvefenButton3.ImageColorKey = new System.Drawing.Point(0, 0);
            this.galvefenButton3.ImageDown = ((System.Drawing.Image)(resources.GetObject("galvefenButton3.ImageDown")));
            this.galvefenButton3.ImageUp = ((System.Drawing.Image)(resources.GetObject("galvefenButton3.ImageUp")));
            this.galvefenButton3.Location = new System.Drawing.Point(14, 25);
            this.galvefenButton3.Name = "galvefenButton3";
            this.galvefenButton3.Size = new System.Drawing.Size(60, 60);
            this.galvefenButton3.SizeMode = Galvefen.Forms.GalvefenSizeMode.AUTOSIZECLIP;
            this.galvefenButton3.TabIndex = 3;
            this.galvefenButton3.Text = "galvefenButton3";
            // 
            // galvefenButtonClose
            // 
            this.galvefenButtonClose.BackgroundControl = null;
            this.galvefenButtonClose.ButtonMode = Galvefen.Forms.GalvefenButtonMode.NORMAL;
            this.galvefenButtonClose.Checked = false;
            this.galvefenButtonClose.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.galvefenButtonClose.ImageColorKey = new System.Drawing.Point(0, 0);
            this.galvefenButtonClose.ImageDown = null;
            this.galvefenButtonClose.ImageUp = null;
            this.galvefenButtonClose.Location = new System.Drawing.Point(332, 382);
            this.galvefenButtonClose.Name = "galvefenButtonClose";
            this.galvefenButtonClose.Size = new System.Drawing.Size(136, 46);
            this.galvefenButtonClose.SizeMode = Galvefen.Forms.GalvefenSizeMode.AUTOSIZECLIP;
            this.galvefenButtonClose.TabIndex = 4;
            this.galvefenButtonClose.Text = "Exit";
            this.galvefenButtonClose.Click += new System.EventHandler(this.galvefenButtonClose_Click);
            // 
            // galvefenGroupBox1
            // 
            this.galvefenGroupBox1.BackgroundControl = this.galvefenBackground1;
            this.galvefenGroupBox1.Controls.Add(this.galvefenButton1);
            this.galvefenGroupBox1.Controls.Add(this.galvefenButton4);
            this.galvefenGroupBox1.FrameColor = System.Drawing.Color.Black;
            this.galvefenGroupBox1.FrameStyle = Galvefen.Forms.GalvefenGroupBox.EnumFrameStyle.HEAVY;
            this.galvefenGroupBox1.FrameThickness = 4;
            this.galvefenGroupBox1.Location = new System.Drawing.Point(65, 75);
            this.galvefenGroupBox1.Name = "galvefenGroupBox1";
            this.galvefenGroupBox1.Size = new System.Drawing.Size(134, 153);
            this.galvefenGroupBox1.TabIndex = 0;
            this.galvefenGroupBox1.Text = "Normal Button";
            // 
            // galvefenButton1
            // 
            this.galvefenButton1.BackgroundControl = null;
            this.galvefenButton1.ButtonMode = Galvefen.Forms.GalvefenButtonMode.NORMAL;
            this.galvefenButton1.Checked = true;
            this.galvefenButton1.ImageColorKey = new System.Drawing.Point(0, 0);
            this.galvefenButton1.ImageDown = null;
            this.galvefenButton1.ImageUp = null;
            this.galvefenButton1.Location = new System.Drawing.Point(14, 81);
            this.galvefenButton1.Name = "galvefenButton1";
            this.galvefenButton1.Size = new System.Drawing.Size(100, 50);
            this.galvefenButton1.SizeMode = Galvefen.Forms.GalvefenSizeMode.AUTOSIZECLIP;
            this.galvefenButton1.TabIndex = 4;
            this.galvefenButton1.Text = "galvefenButton1";
            // 
            // galvefenButton4
            // 
            this.galvefenButton4.BackgroundControl = null;
            this.galvefenButton4.ButtonMode = Galvefen.Forms.GalvefenButtonMode.NORMAL;
            this.galvefenButton4.Checked = false;
            this.galvefenButton4.ImageColorKey = new System.Drawing.Point(0, 0);
            this.galvefenButton4.ImageDown = null;
            this.galvefenButton4.ImageUp = null;
            this.galvefenButton4.Location = new System.Drawing.Point(14, 25);
            this.galvefenButton4.Name = "galvefenButton4";
            this.galvefenButton4.Size = new System.Drawing.Size(100, 50);
            this.galvefenButton4.SizeMode = Galvefen.Forms.GalvefenSizeMode.AUTOSIZECLIP;
            this.galvefenButton4.TabIndex = 3;
            this.galvefenButton4.Text = "galvefenButton4";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.Controls.Add(this.galvefenGroupBox4);
            this.Controls.Add(this.galvefenLabel2);
            this.Controls.Add(this.galvefenLabel1);
            this.Controls.Add(this.galvefenButton5);
            this.Controls.Add(this.galvefenButton8);
            this.Controls.Add(this.galvefenGroupBox3);
            this.Controls.Add(this.galvefenGroupBox2);
            this.Controls.Add(this.galvefenButtonClose);
            this.Controls.Add(this.galvefenGroupBox1);
            this.Controls.Add(this.galvefenBackground1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1";
            this.Text = "GalvefenButton Sample";
            this.galvefenGroupBox4.ResumeLayout(false);
            this.galvefenGroupBox3.ResumeLayout(false);
            this.galvefenGroupBox2.ResumeLayout(false);
            this.galvefenGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
