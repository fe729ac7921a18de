using System;
using System.Globalization;

namespace Galvefen
{
    /// <summary>
    /// Number conversions for text typed on the panel. Text that is no number gives 0, since the
    /// callers do not check.
    /// </summary>
    public static class ConvertTool
    {
        public static int ToInt32(string s)
        {
            int n;
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : 0;
        }

        public static int ToInt32(decimal d)
        {
            return Convert.ToInt32(d);
        }

        public static float ToSingle(string s)
        {
            float f;
            return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0;
        }

        public static ulong ToUInt64(string s)
        {
            ulong n;
            return ulong.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : 0;
        }
    }
}
