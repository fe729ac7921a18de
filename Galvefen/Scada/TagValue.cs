using System.Collections.Generic;
using System.Globalization;

namespace Galvefen.Scada
{
    /// <summary>
    /// The panel's tag table: the current value of each tag, as text. Safe across threads.
    /// </summary>
    public static class TagValue
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>
        /// False for a tag that was never set.
        /// </summary>
        public static bool GetCurr(string tag, out string value)
        {
            lock (values)
            {
                return values.TryGetValue(tag, out value);
            }
        }

        public static void SetCurr(string tag, string value)
        {
            lock (values)
            {
                values[tag] = value;
            }
        }

        /// <summary>
        /// Kept in a form that reads back as the same float.
        /// </summary>
        public static void SetCurr(string tag, float value)
        {
            SetCurr(tag, value.ToString("R", CultureInfo.InvariantCulture));
        }

        internal static string[] GetTags()
        {
            lock (values)
            {
                string[] tags = new string[values.Count];
                values.Keys.CopyTo(tags, 0);
                System.Array.Sort(tags);
                return tags;
            }
        }
    }
}
