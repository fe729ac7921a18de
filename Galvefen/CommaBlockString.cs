namespace Galvefen
{
    /// <summary>
    /// Reads the comma-separated fields of a line in turn.
    /// </summary>
    public class CommaBlockString
    {
        string[] fields = new string[0];
        int nIndex;

        public void Set(string line)
        {
            fields = line.Split(',');
            nIndex = 0;
        }

        /// <summary>
        /// The next field, or null after the last.
        /// </summary>
        public string GetString()
        {
            return nIndex < fields.Length ? fields[nIndex++] : null;
        }

        public int GetInt()
        {
            return ConvertTool.ToInt32(GetString());
        }

        /// <summary>
        /// value is left as it is when there is no next field.
        /// </summary>
        public void GetBYTE(ref byte value)
        {
            string s = GetString();
            if (s != null) value = (byte)ConvertTool.ToInt32(s.Trim());
        }
    }
}
