using System;
using System.Windows.Forms;

namespace Galvefen.Scada
{
    /// <summary>
    /// Picks a tag: the tags TagValue holds are listed, and a new name can be typed.
    /// </summary>
    public class SelectTag : Form
    {
        ListBox listBoxTags = new ListBox();
        TextBox textBoxTag = new TextBox();
        Button buttonOK = new Button();
        Button buttonCancel = new Button();

        SelectTag()
        {
            Text = "Select Tag";
            ClientSize = new System.Drawing.Size(320, 300);
            listBoxTags.SetBounds(10, 10, 300, 200);
            listBoxTags.Items.AddRange(TagValue.GetTags());
            listBoxTags.SelectedIndexChanged += listBoxTags_SelectedIndexChanged;
            textBoxTag.SetBounds(10, 220, 300, 24);
            buttonOK.SetBounds(130, 256, 85, 32);
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonCancel.SetBounds(225, 256, 85, 32);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { listBoxTags, textBoxTag, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        void listBoxTags_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxTags.SelectedItem != null) textBoxTag.Text = listBoxTags.SelectedItem.ToString();
        }

        /// <summary>
        /// Shows the dialog; on OK, tag is the chosen or typed name. sub is left empty.
        /// </summary>
        public static DialogResult SelectAll(out string tag, out string sub)
        {
            using (SelectTag dlg = new SelectTag())
            {
                DialogResult result = dlg.ShowDialog();
                tag = dlg.textBoxTag.Text.Trim();
                sub = "";
                return result;
            }
        }
    }
}
