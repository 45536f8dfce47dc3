/*
 * Looks up the GB2312 encoding once, when the class is first used, and exposes it through a
 * read-only property.
 */
using System.Text;

namespace JalriTia.Extension
{
    public class EncodingExt
    {
        private static Encoding EncodingGB2312 = Encoding.GetEncoding("gb2312");
        public static Encoding GB2312
        {
            get
            {
                return EncodingGB2312;
            }
        } 
    }
}
