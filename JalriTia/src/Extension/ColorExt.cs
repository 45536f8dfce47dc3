/*
 * Converts between System.Drawing colors and "#RRGGBB" hex strings, parsing three two-digit hex
 * fields and formatting red, green and blue back; alpha is not carried either way.
 */
using System.Drawing;
using System.Globalization;


namespace JalriTia.Extension
{
    public static class ColorExt
    {
        public static Color FromHex16String(string strHexColor)
        {
            // Index 0 is skipped unchecked, so "#1A2B3C" gives (26, 43, 60) with alpha 255; under
            // seven characters or non-hex digits throws.
            return Color.FromArgb(
                int.Parse(strHexColor.Substring(1, 2),
                          NumberStyles.AllowHexSpecifier),
                int.Parse(strHexColor.Substring(3, 2),
                          NumberStyles.AllowHexSpecifier),
                int.Parse(strHexColor.Substring(5, 2),
                          NumberStyles.AllowHexSpecifier));
        }


        public static string ToHexColorString(this Color color) 
        {
            // X2 pads each byte to two uppercase digits, so R=5 becomes "05".
            return "#" + color.R.ToString("X2", CultureInfo.InvariantCulture)
                       + color.G.ToString("X2", CultureInfo.InvariantCulture)
                       + color.B.ToString("X2", CultureInfo.InvariantCulture);
        }
    }
}
