using System.Drawing;
using System.Windows.Forms;

namespace Galvefen.Forms
{
    /// <summary>
    /// Text in its Font and ForeColor, placed by TextAlignHorz and TextAlignVert.
    /// </summary>
    public class GalvefenLabel : GalvefenControl
    {
        StringAlignment textAlignHorz = StringAlignment.Near;
        StringAlignment textAlignVert = StringAlignment.Near;

        public StringAlignment TextAlignHorz
        {
            get { return textAlignHorz; }
            set { textAlignHorz = value; Invalidate(); }
        }

        public StringAlignment TextAlignVert
        {
            get { return textAlignVert; }
            set { textAlignVert = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (StringFormat format = new StringFormat())
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                format.Alignment = textAlignHorz;
                format.LineAlignment = textAlignVert;
                e.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
            }
        }
    }
}
