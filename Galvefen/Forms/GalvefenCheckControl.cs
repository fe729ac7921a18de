using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvefen.Forms
{
    /// <summary>
    /// The base of the framework's buttons, check boxes and radio buttons: a left press and a
    /// release over the control is a click. The click first applies the control's rule
    /// (ApplyClick) and then raises Click.
    /// </summary>
    public class GalvefenCheckControl : GalvefenControl
    {
        bool bChecked;
        bool bPressed;
        Point imageColorKey;
        Image imageChecked;
        Image imageUnchecked;

        /// <summary>Pressed and the pointer still over the control.</summary>
        protected bool bDown;

        public bool Checked
        {
            get { return bChecked; }
            set { bChecked = value; Invalidate(); }
        }

        public Image ImageChecked
        {
            get { return imageChecked; }
            set { imageChecked = value; Invalidate(); }
        }

        public Image ImageUnchecked
        {
            get { return imageUnchecked; }
            set { imageUnchecked = value; Invalidate(); }
        }

        /// <summary>The pixel of the images whose colour is drawn transparent.</summary>
        public Point ImageColorKey
        {
            get { return imageColorKey; }
            set { imageColorKey = value; Invalidate(); }
        }

        public GalvefenCheckControl()
        {
            // Click is raised by OnMouseUp below, after the click rule.
            SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            bPressed = true;
            SetDown(true);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (bPressed) SetDown(ClientRectangle.Contains(e.Location));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!bPressed || e.Button != MouseButtons.Left) return;
            bPressed = false;
            SetDown(false);
            if (!ClientRectangle.Contains(e.Location)) return;
            ApplyClick();
            OnClick(EventArgs.Empty);
        }

        void SetDown(bool bValue)
        {
            if (bDown == bValue) return;
            bDown = bValue;
            Invalidate();
        }

        /// <summary>What a click does to Checked.</summary>
        protected virtual void ApplyClick()
        {
        }

        /// <summary>Checks this control and unchecks the others of its parent that match.</summary>
        protected void CheckOnly(Predicate<GalvefenCheckControl> match)
        {
            Checked = true;
            if (Parent == null) return;
            foreach (Control control in Parent.Controls)
            {
                GalvefenCheckControl other = control as GalvefenCheckControl;
                if (other != null && other != this && match(other)) other.Checked = false;
            }
        }

        protected void DrawImage(Graphics g, Image image, Rectangle dest)
        {
            DrawImageKeyed(g, image, dest, imageColorKey);
        }

        /// <summary>A raised or sunken 3D edge, two pixels wide, around r.</summary>
        protected static void DrawEdge(Graphics g, Rectangle r, bool bSunken)
        {
            Pen penLight = bSunken ? Pens.Black : Pens.White;
            Pen penDark = bSunken ? Pens.White : Pens.Black;
            for (int i = 0; i < 2; i++)
            {
                int nRight = r.Right - 1 - i, nBottom = r.Bottom - 1 - i, nLeft = r.Left + i, nTop = r.Top + i;
                g.DrawLine(penLight, nLeft, nTop, nRight, nTop);
                g.DrawLine(penLight, nLeft, nTop, nLeft, nBottom);
                g.DrawLine(penDark, nLeft, nBottom, nRight, nBottom);
                g.DrawLine(penDark, nRight, nTop, nRight, nBottom);
            }
        }

        protected void DrawTextIn(Graphics g, Rectangle r, StringAlignment alignment)
        {
            using (StringFormat format = new StringFormat())
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                format.Alignment = alignment;
                format.LineAlignment = StringAlignment.Center;
                format.FormatFlags = StringFormatFlags.NoWrap;
                g.DrawString(Text, Font, brush, r, format);
            }
        }

        /// <summary>
        /// The image for the state at the left, or else a white box (round if bRound) with
        /// drawMark drawn in it when checked; Text beside it.
        /// </summary>
        protected void PaintMarkAndText(Graphics g, bool bRound, Action<Graphics, Rectangle> drawMark)
        {
            Image image = Checked ? imageChecked : imageUnchecked;
            int nX;
            if (image != null)
            {
                DrawImage(g, image, new Rectangle(0, (Height - image.Height) / 2, image.Width, image.Height));
                nX = image.Width;
            }
            else
            {
                int n = Math.Max(4, Math.Min(Height - 4, Font.Height));
                Rectangle r = new Rectangle(2, (Height - n) / 2, n, n);
                if (bRound)
                {
                    g.FillEllipse(Brushes.White, r);
                    g.DrawEllipse(Pens.Black, r);
                }
                else
                {
                    g.FillRectangle(Brushes.White, r);
                    g.DrawRectangle(Pens.Black, r);
                }
                if (Checked) drawMark(g, r);
                nX = r.Right;
            }
            DrawTextIn(g, new Rectangle(nX + 4, 0, Math.Max(0, Width - nX - 4), Height), StringAlignment.Near);
        }
    }
}
