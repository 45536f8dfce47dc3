/*
 * Reads and writes keys in one INI file through the Win32 profile-string functions, using a file
 * path fixed when the object is built.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace Tools
{
    public class IniFile
    {
        public string ipath;
        public IniFile(string apath)
        {
            ipath = apath;
        }
        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key, string defVal, StringBuilder retVal, int size, string filePath);

        public void IniWriteValue(string section, string key, string iValue)
        {
            WritePrivateProfileString(section, key, iValue, this.ipath);
        }
        /// <summary>
        /// Returns an empty string when the section or key is missing, because that is the default
        /// passed in. Values longer than the 10240-character buffer come back cut short.
        /// </summary>
        public string IniReadValue(string section, string key)
        {
            StringBuilder temp = new StringBuilder(10240);
            GetPrivateProfileString(section, key, "", temp, 10240, this.ipath);
            return temp.ToString();
        }
    }
}
