using System.Drawing;

namespace System.Drawing
{
    public class Pens
    {
        /// <summary>
        /// Getter-only with no initializer, so this property always returns null.
        /// </summary>
        public static Pen Black { get; }
        public static Pen White { get; }
    }
}
