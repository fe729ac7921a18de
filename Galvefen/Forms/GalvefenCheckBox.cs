using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvefen.Forms
{
    /// <summary>
    /// A box with a tick when checked, or the image for the state, and Text beside it; a click
    /// flips Checked.
    /// </summary>
    public class GalvefenCheckBox : GalvefenCheckControl
    {
        protected override void ApplyClick()
        {
            Checked = !Checked;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PaintMarkAndText(e.Graphics, false, DrawTick);
        }

        static void DrawTick(Graphics g, Rectangle r)
        {
            int n = r.Width;
            for (int i = 0; i < Math.Max(2, n / 8); i++)
            {
                Point[] points =
                {
                    new Point(r.Left + n / 5, r.Top + n / 2 + i),
                    new Point(r.Left + 2 * n / 5, r.Top + 3 * n / 4 + i),
                    new Point(r.Left + 4 * n / 5, r.Top + n / 4 + i),
                };
                g.DrawLines(Pens.Black, points);
            }
        }
    }
}
