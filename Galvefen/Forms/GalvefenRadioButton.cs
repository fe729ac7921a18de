using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvefen.Forms
{
    public enum GalvefenRadioButtonStyle
    {
        /// <summary>A round mark and Text beside it.</summary>
        Circle,
        /// <summary>A square mark and Text beside it.</summary>
        Rectangle,
        /// <summary>A rectangle button, sunken when checked.</summary>
        PushRectangle,
        /// <summary>A rectangle button, raised when checked.</summary>
        PopRectangle,
    }

    /// <summary>
    /// A click checks it and unchecks the other radio buttons of its parent.
    /// </summary>
    public class GalvefenRadioButton : GalvefenCheckControl
    {
        GalvefenRadioButtonStyle buttonStyle;

        public GalvefenRadioButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set { buttonStyle = value; Invalidate(); }
        }

        protected override void ApplyClick()
        {
            CheckOnly(delegate (GalvefenCheckControl other) { return other is GalvefenRadioButton; });
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (buttonStyle == GalvefenRadioButtonStyle.PushRectangle || buttonStyle == GalvefenRadioButtonStyle.PopRectangle)
            {
                bool bSunken = Checked == (buttonStyle == GalvefenRadioButtonStyle.PushRectangle);
                DrawEdge(e.Graphics, ClientRectangle, bSunken);
                DrawTextIn(e.Graphics, ClientRectangle, StringAlignment.Center);
                return;
            }
            bool bRound = buttonStyle == GalvefenRadioButtonStyle.Circle;
            PaintMarkAndText(e.Graphics, bRound, bRound ? (Action<Graphics, Rectangle>)DrawDot : DrawSquare);
        }

        /// <summary>A filled dot, drawn line by line, in the middle half of r.</summary>
        static void DrawDot(Graphics g, Rectangle r)
        {
            float d = r.Width / 2f, fCentre = r.Left + r.Width / 2f;
            for (int i = 0; i < (int)d; i++)
            {
                float fY = i + 0.5f - d / 2;
                float fHalf = (float)Math.Sqrt(d * d / 4 - fY * fY);
                int nY = r.Top + r.Height / 4 + i;
                g.DrawLine(Pens.Black, fCentre - fHalf, nY, fCentre + fHalf, nY);
            }
        }

        static void DrawSquare(Graphics g, Rectangle r)
        {
            for (int nY = r.Top + r.Height / 4; nY < r.Bottom - r.Height / 4; nY++)
            {
                g.DrawLine(Pens.Black, r.Left + r.Width / 4, nY, r.Right - r.Width / 4, nY);
            }
        }
    }
}
