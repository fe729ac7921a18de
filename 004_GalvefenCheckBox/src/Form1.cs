/*
 * Sample window: InitializeComponent builds three check boxes, a background and an Exit button,
 * whose Click runs galvefenButtonClose_Click_1.
 */
using System;
using System.Windows.Forms;

namespace GalvefenCheckBox
{
    public partial class Form1 : Form
    {
        public Form1()
        {

            InitializeComponent();

        }

        private void galvefenCheckBox1_Click(object sender, EventArgs e)
        {

        }

        private void checkBox1_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void galvefenButtonClose_Click(object sender, EventArgs e)
        {
            
        }

        private void galvefenButtonClose_Click_1(object sender, EventArgs e)
        {
            // Closing this form ends the Application.Run loop in Main.
            Close();
        }

    }
}
