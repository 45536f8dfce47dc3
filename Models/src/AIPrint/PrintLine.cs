/*
 * Describes one printed line as a label, a value, an alignment and a boolean flag. The constructor
 * starts them as empty strings, Left and false, so no property begins null.
 */
namespace Models.AIPrint
{
    public class PrintLine
    {
        public PrintLine()
        {
            this.Label = "";
            this.Value = "";
            this.AlignType = StringAlign.Left;
            this.FenGeXian = false;
        }

        public string Label { get; set; }

        public string Value { get; set; }

        public StringAlign AlignType { get; set; }

        public bool FenGeXian { get; set; }

        public enum StringAlign
        {
            Left,
            Center,
            Right,
            LeftAndRight
        }
    }
}
