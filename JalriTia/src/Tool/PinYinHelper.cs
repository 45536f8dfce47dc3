using System.Text;

namespace JalriTia.Tool
{
    /// <summary>
    /// First letters of the pinyin of Chinese text, for the spelling search.
    /// </summary>
    public static class PinYinHelper
    {
        // Start of each initial's range in GB2312 (level-1 characters are ordered by pinyin).
        private static readonly int[] Starts = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
        private const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// "张三" gives "ZS"; letters and digits are kept (upper case); other characters are
        /// left out.
        /// </summary>
        public static string GetFirstPinYin(string text)
        {
            StringBuilder sb = new StringBuilder();
            Encoding gb2312 = Encoding.GetEncoding("GB2312");
            foreach (char c in text ?? "")
            {
                if (c < 128)
                {
                    if (char.IsLetterOrDigit(c)) sb.Append(char.ToUpper(c));
                    continue;
                }
                byte[] bytes = gb2312.GetBytes(c.ToString());
                if (bytes.Length < 2) continue;
                int code = bytes[0] * 256 + bytes[1];
                for (int i = 0; i < Letters.Length; i++)
                {
                    if (code >= Starts[i] && code < Starts[i + 1])
                    {
                        sb.Append(Letters[i]);
                        break;
                    }
                }
            }
            return sb.ToString();
        }
    }
}
