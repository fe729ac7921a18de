using System.Drawing;

namespace System.Drawing
{
    public class Pens
    {
        /// <summary>
        /// One-pixel black and white pens, made once and shared.
        /// </summary>
        public static Pen Black { get; } = new Pen(Color.Black);
        public static Pen White { get; } = new Pen(Color.White);
    }
}
