/*
 * Spells a decimal amount in Chinese capital figures. MoneyToUpper splits it into yuan, jiao and
 * fen, and hands the yuan to IntegerToUpper, which builds the words four digits at a time.
 */
using System;
using System.Text;

namespace JalriTia
{
    /// <summary>
    /// Writes an amount in Chinese capital figures (壹贰叁…), as spoken at the till.
    /// </summary>
    public static class MoneyToUpperHelper
    {
        private const string Digits = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] Units = { "", "拾", "佰", "仟" };
        private static readonly string[] Sections = { "", "万", "亿" };

        /// <summary>
        /// "12.30" gives 壹拾贰元叁角, "0.05" gives 伍分, "100" gives 壹佰元整.
        /// </summary>
        public static string MoneyToUpper(string money)
        {
            // The sign is dropped, and rounding to two places leaves only jiao and fen below the
            // yuan.
            decimal amount = Math.Round(Math.Abs(decimal.Parse(money)), 2);
            long yuan = (long)Math.Truncate(amount);
            // For 12.30, amount*10 is 123.0, so jiao is 3, and fen is 1230 % 10 = 0.
            int jiao = (int)(amount * 10 % 10);
            int fen = (int)(amount * 100 % 10);
            StringBuilder sb = new StringBuilder();
            if (yuan > 0)
            {
                sb.Append(IntegerToUpper(yuan)).Append("元");
            }
            if (jiao > 0)
            {
                sb.Append(Digits[jiao]).Append("角");
            }
            else if (yuan > 0 && fen > 0)
            {
                // A 零 stands for the missing jiao between yuan and fen, so 5.05 gives 伍元零伍分.
                sb.Append("零");
            }
            if (fen > 0)
            {
                sb.Append(Digits[fen]).Append("分");
            }
            // Nothing has been appended only when the rounded amount is zero.
            if (sb.Length == 0)
            {
                return "零元整";
            }
            if (jiao == 0 && fen == 0)
            {
                sb.Append("整");
            }
            return sb.ToString();
        }

        private static string IntegerToUpper(long number)
        {
            string result = "";
            int section = 0;
            bool needZero = false;
            while (number > 0)
            {
                int part = (int)(number % 10000);
                string text = "";
                bool zero = false;
                // Digits are read from the low end. A zero sets the flag only after a lower
                // nonzero digit is written, so trailing zeros vanish and inner zeros give a single
                // 零: 1005 gives 壹仟零伍.
                for (int i = 0; i < 4 && part > 0; i++)
                {
                    int d = part % 10;
                    if (d == 0)
                    {
                        if (text.Length > 0) zero = true;
                    }
                    else
                    {
                        text = Digits[d] + Units[i] + (zero ? "零" : "") + text;
                        zero = false;
                    }
                    part /= 10;
                }
                if (text.Length > 0)
                {
                    result = text + Sections[section] + (needZero && result.Length > 0 ? "零" : "") + result;
                }
                // A group under 1000 that has higher groups above it needs a 零 in front of it, so
                // 10005 gives 壹万零伍.
                needZero = number % 10000 < 1000 && number >= 10000;
                number /= 10000;
                section++;
            }
            return result;
        }
    }
}
