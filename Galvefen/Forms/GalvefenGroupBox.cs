using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvefen.Forms
{
    /// <summary>
    /// A container with Text as its title on top and a frame in FrameColor below the title.
    /// </summary>
    public class GalvefenGroupBox : GalvefenControl
    {
        public enum EnumFrameStyle
        {
            /// <summary>A thin frame.</summary>
            NORMAL,
            /// <summary>A frame FrameThickness wide.</summary>
            HEAVY,
            /// <summary>Only a line, FrameThickness wide, under the title.</summary>
            Underline,
        }

        Color frameColor = Color.Black;
        EnumFrameStyle frameStyle;
        int frameThickness = 1;

        public Color FrameColor
        {
            get { return frameColor; }
            set { frameColor = value; Invalidate(); }
        }

        public EnumFrameStyle FrameStyle
        {
            get { return frameStyle; }
            set { frameStyle = value; Invalidate(); }
        }

        public int FrameThickness
        {
            get { return frameThickness; }
            set { frameThickness = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int nTop = Font.Height;
            int w = frameStyle == EnumFrameStyle.NORMAL ? 1 : Math.Max(1, frameThickness);
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                g.DrawString(Text, Font, brush, 2, 0);
            }
            using (SolidBrush brush = new SolidBrush(frameColor))
            {
                g.FillRectangle(brush, 0, nTop, Width, w);
                if (frameStyle == EnumFrameStyle.Underline) return;
                g.FillRectangle(brush, 0, Height - w, Width, w);
                g.FillRectangle(brush, 0, nTop, w, Height - nTop);
                g.FillRectangle(brush, Width - w, nTop, w, Height - nTop);
            }
        }
    }
}
