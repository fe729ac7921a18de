using System;
using Microsoft.Win32;

namespace Galvefen
{
    /// <summary>
    /// Settings kept under HKEY_CURRENT_USER\path\section (path alone when section is null).
    /// A missing value gives the default; so does a number that does not parse.
    /// </summary>
    public static class RegistryTool
    {
        static string KeyPath(string path, string section)
        {
            return section == null ? path : path + "\\" + section;
        }

        static object Load(string path, string section, string key)
        {
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(KeyPath(path, section)))
            {
                return k == null ? null : k.GetValue(key);
            }
        }

        static void Save(string path, string section, string key, object value, RegistryValueKind kind)
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(KeyPath(path, section)))
            {
                k.SetValue(key, value, kind);
            }
        }

        public static int LoadConfig(string path, string section, string key, int nDefault)
        {
            object o = Load(path, section, key);
            try
            {
                return o == null ? nDefault : Convert.ToInt32(o);
            }
            catch (FormatException)
            {
                return nDefault;
            }
        }

        public static string LoadConfig(string path, string section, string key, string sDefault)
        {
            object o = Load(path, section, key);
            return o == null ? sDefault : o.ToString();
        }

        /// <summary>
        /// Saved as 1 or 0; any non-zero number, or the text true, reads back as true.
        /// </summary>
        public static bool LoadConfig(string path, string section, string key, bool bDefault)
        {
            object o = Load(path, section, key);
            if (o == null) return bDefault;
            bool b;
            if (bool.TryParse(o.ToString(), out b)) return b;
            return LoadConfig(path, section, key, bDefault ? 1 : 0) != 0;
        }

        public static void SaveConfig(string path, string section, string key, int value)
        {
            Save(path, section, key, value, RegistryValueKind.DWord);
        }

        public static void SaveConfig(string path, string section, string key, string value)
        {
            if (value == null) value = "";
            Save(path, section, key, value, RegistryValueKind.String);
        }

        public static void SaveConfig(string path, string section, string key, bool value)
        {
            Save(path, section, key, value ? 1 : 0, RegistryValueKind.DWord);
        }
    }
}
