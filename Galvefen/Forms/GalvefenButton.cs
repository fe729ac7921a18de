using System.Drawing;
using System.Windows.Forms;

namespace Galvefen.Forms
{
    public enum GalvefenButtonMode
    {
        /// <summary>Looks pressed while held; Click on release over it.</summary>
        NORMAL,
        /// <summary>Each click flips Checked; the face stays down while checked.</summary>
        TOGGLE,
        /// <summary>A click checks it and unchecks the other RADIO2 buttons of its parent.</summary>
        RADIO2,
        /// <summary>A push button, like NORMAL.</summary>
        SnapShot,
    }

    /// <summary>How the image sits in the button; the button keeps its Size.</summary>
    public enum GalvefenSizeMode
    {
        /// <summary>At its own size, centred, clipped to the button.</summary>
        AUTOSIZECLIP,
        /// <summary>At its own size in the top left corner.</summary>
        Normal,
        /// <summary>Stretched to the button's width and height.</summary>
        Both,
    }

    /// <summary>
    /// A button drawn as ImageDown when down or checked and ImageUp otherwise; with no image, a
    /// raised or sunken face with Text centred.
    /// </summary>
    public class GalvefenButton : GalvefenCheckControl
    {
        GalvefenButtonMode buttonMode;
        GalvefenSizeMode sizeMode;
        Image imageUp;
        Image imageDown;

        public GalvefenButtonMode ButtonMode
        {
            get { return buttonMode; }
            set { buttonMode = value; Invalidate(); }
        }

        public GalvefenSizeMode SizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; Invalidate(); }
        }

        public Image ImageUp
        {
            get { return imageUp; }
            set { imageUp = value; Invalidate(); }
        }

        public Image ImageDown
        {
            get { return imageDown; }
            set { imageDown = value; Invalidate(); }
        }

        protected override void ApplyClick()
        {
            if (buttonMode == GalvefenButtonMode.TOGGLE) Checked = !Checked;
            else if (buttonMode == GalvefenButtonMode.RADIO2)
            {
                CheckOnly(delegate (GalvefenCheckControl other)
                {
                    GalvefenButton button = other as GalvefenButton;
                    return button != null && button.buttonMode == GalvefenButtonMode.RADIO2;
                });
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool bFaceDown = bDown || Checked;
            Image image = bFaceDown ? imageDown : imageUp;
            if (image == null)
            {
                DrawEdge(e.Graphics, ClientRectangle, bFaceDown);
                Rectangle r = ClientRectangle;
                if (bFaceDown) r.Offset(1, 1);
                DrawTextIn(e.Graphics, r, StringAlignment.Center);
                return;
            }
            Rectangle dest;
            if (sizeMode == GalvefenSizeMode.Both) dest = ClientRectangle;
            else if (sizeMode == GalvefenSizeMode.Normal) dest = new Rectangle(0, 0, image.Width, image.Height);
            else dest = new Rectangle((Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
            DrawImage(e.Graphics, image, dest);
        }
    }
}
