/*
 * Shows one row per connection that the listener holds when the form is built, with the text from
 * GetInfoString. The rows are not refreshed while the form is open. Close ends the dialog with OK
 * and is also the Cancel button, so Esc closes it too.
 */
using System.Windows.Forms;

namespace Galvefen.Comm
{
    /// <summary>
    /// Lists a listener's open connections, one row each with the peer's address.
    /// </summary>
    public class FormViewList : Form
    {
        ListView listView1 = new ListView();
        Button buttonClose = new Button();

        public FormViewList(DeviceTcpListener listener)
        {
            Text = "Server Status";
            ClientSize = new System.Drawing.Size(400, 260);
            listView1.SetBounds(10, 10, 380, 200);
            listView1.View = View.Details;
            listView1.Columns.Add("Connection", 360);
            foreach (DeviceTcp device in listener.GetConnections()) listView1.Items.Add(device.GetInfoString());
            buttonClose.SetBounds(305, 218, 85, 32);
            buttonClose.Text = "Close";
            buttonClose.DialogResult = DialogResult.OK;
            Controls.Add(listView1);
            Controls.Add(buttonClose);
            CancelButton = buttonClose;
        }
    }
}
