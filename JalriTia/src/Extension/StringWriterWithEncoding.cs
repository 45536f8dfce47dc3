/*
 * Reports a caller-chosen Encoding from a StringWriter; only that property changes, and the text
 * is still kept in memory as a string.
 */
using System.IO;
using System.Text;
namespace JalriTia.Extension
{
    public sealed class StringWriterWithEncoding : StringWriter
    {
        private readonly Encoding encoding;

        /// <summary>
        /// Here the field stays null, so Encoding returns null.
        /// </summary>
        public StringWriterWithEncoding()
        {
        }

        public StringWriterWithEncoding(Encoding encoding)
        {
            this.encoding = encoding;
        }

        public override Encoding Encoding
        {
            get { return encoding; }
        }
    }
}
