using Galvefen.Forms;
using System.Windows.Forms;

namespace GalvefenCheckBox
{
    partial class Form1
    {
        private Galvefen.Forms.GalvefenCheckBox galvefenCheckBox2;
        private Galvefen.Forms.GalvefenCheckBox galvefenCheckBox3;
        private Galvefen.Forms.GalvefenCheckBox galvefenCheckBox1;
        private Galvefen.Forms.GalvefenBackground galvefenBackground1;
        private Galvefen.Forms.GalvefenButton galvefenButtonClose;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용한 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.galvefenCheckBox2 = new Galvefen.Forms.GalvefenCheckBox();
            this.galvefenCheckBox3 = new Galvefen.Forms.GalvefenCheckBox();
            this.galvefenBackground1 = new Galvefen.Forms.GalvefenBackground();
            this.galvefenCheckBox1 = new Galvefen.Forms.GalvefenCheckBox();
            this.galvefenButtonClose = new Galvefen.Forms.GalvefenButton();
            this.SuspendLayout();
            // 
            // galvefenCheckBox2
            // 
            this.galvefenCheckBox2.BackgroundControl = null;
            this.galvefenCheckBox2.Checked = true;
            this.galvefenCheckBox2.ImageChecked = ((System.Drawing.Image)(resources.GetObject("galvefenCheckBox2.ImageChecked")));
            this.galvefenCheckBox2.ImageUnchecked = ((System.Drawing.Image)(resources.GetObject("galvefenCheckBox2.ImageUnchecked")));
            this.galvefenCheckBox2.Location = new System.Drawing.Point(36, 139);
            this.galvefenCheckBox2.Name = "galvefenCheckBox2";
            this.galvefenCheckBox2.Size = new System.Drawing.Size(286, 86);
            this.galvefenCheckBox2.TabIndex = 5;
            this.galvefenCheckBox2.Text = "Image Check Box";
            // 
            // galvefenCheckBox3
            // 
            this.galvefenCheckBox3.BackgroundControl = this.galvefenBackground1;
            this.galvefenCheckBox3.Checked = true;
            this.galvefenCheckBox3.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            this.galvefenCheckBox3.ForeColor = System.Drawing.Color.Blue;
            this.galvefenCheckBox3.ImageChecked = null;
            this.galvefenCheckBox3.ImageUnchecked = null;
            this.galvefenCheckBox3.Location = new System.Drawing.Point(36, 90);
            this.galvefenCheckBox3.Name = "galvefenCheckBox3";
            this.galvefenCheckBox3.Size = new System.Drawing.Size(286, 43);
            this.galvefenCheckBox3.TabIndex = 15;
            this.galvefenCheckBox3.Text = "galvefenCheckBox3";
            // 
            // galvefenBackground1
            // 
            this.galvefenBackground1.Image = ((System.Drawing.Image)(resources.GetObject("galvefenBackground1.Image")));
            this.galvefenBackground1.Location = new System.Drawing.Point(0, 0);
            this.galvefenBackground1.Name = "galvefenBackground1";
            this.galvefenBackground1.ScreenSize = Galvefen.Forms.GalvefenBackground.EnumScreenSize.G5I;
            this.galvefenBackground1.Size = new System.Drawing.Size(800, 480);
            this.galvefenBackground1.TabIndex = 17;
            this.galvefenBackground1.Text = "galvefenBackground1";
            // 
            // galvefenCheckBox1
            // 
            this.galvefenCheckBox1.BackgroundControl = null;
            this.galvefenCheckBox1.Checked = true;
            this.galvefenCheckBox1.Font = new System.Drawing.Font("Arial", 20F);
            this.galvefenCheckBox1.ImageChecked = null;
            this.galvefenCheckBox1.ImageUnchecked = null;
            this.galvefenCheckBox1.Location = new System.Drawing.Point(36, 29);
            this.galvefenCheckBox1.Name = "galvefenCheckBox1";
            this.galvefenCheckBox1.Size = new System.Drawing.Size(286, 43);
            this.galvefenCheckBox1.TabIndex = 16;
            this.galvefenCheckBox1.Text = "galvefenCheckBox1";
            // 
            // galvefenButtonClose
            // 
            this.galvefenButtonClose.BackgroundControl = null;
            this.galvefenButtonClose.ButtonMode = Galvefen.Forms.GalvefenButtonMode.TOGGLE;
            this.galvefenButtonClose.Checked = false;
            this.galvefenButtonClose.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.galvefenButtonClose.ImageDown = null;
            this.galvefenButtonClose.ImageUp = null;
            this.galvefenButtonClose.Location = new System.Drawing.Point(332, 374);
            this.galvefenButtonClose.Name = "galvefenButtonClose";
            this.galvefenButtonClose.Size = new System.Drawing.Size(136, 46);
            this.galvefenButtonClose.SizeMode = Galvefen.Forms.GalvefenSizeMode.Normal;
            this.galvefenButtonClose.TabIndex = 18;
            this.galvefenButtonClose.Text = "Exit";
            this.galvefenButtonClose.Click += new System.EventHandler(this.galvefenButtonClose_Click_1);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.Controls.Add(this.galvefenButtonClose);
            this.Controls.Add(this.galvefenCheckBox1);
            this.Controls.Add(this.galvefenCheckBox3);
            this.Controls.Add(this.galvefenCheckBox2);
            this.Controls.Add(this.galvefenBackground1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1";
            this.Text = "GalvefenCheckBox Sample";
            this.ResumeLayout(false);

        }

        #endregion


    }
}
