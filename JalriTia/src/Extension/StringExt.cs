using System;

namespace JalriTia.Extension
{
    /// <summary>
    /// Null-safe string checks and "parse or use a default" conversions used across the till.
    /// </summary>
    public static class StringExt
    {
        public static bool IsNullOrEmpty(this string str)
        {
            return string.IsNullOrEmpty(str);
        }

        public static bool IsNullOrTrimEmpty(this string str)
        {
            return str == null || str.Trim().Length == 0;
        }

        /// <summary>
        /// The string itself, or defaultValue when it is null or empty.
        /// </summary>
        public static string NotNullOrEmpty(this string str, string defaultValue)
        {
            return string.IsNullOrEmpty(str) ? defaultValue : str;
        }

        /// <summary>
        /// The trimmed string, or defaultValue when it is null or blank.
        /// </summary>
        public static string NotNullOrTrimEmpty(this string str, string defaultValue = "")
        {
            return str.IsNullOrTrimEmpty() ? defaultValue : str.Trim();
        }

        public static int ConvertToInt(this string str, int defaultValue = 0)
        {
            int value;
            return int.TryParse(str?.Trim(), out value) ? value : defaultValue;
        }

        public static decimal ConvertToDecimal(this string str, decimal defaultValue = 0)
        {
            decimal value;
            return decimal.TryParse(str?.Trim(), out value) ? value : defaultValue;
        }

        public static long ConvertToLong(this string str, long defaultValue = 0)
        {
            long value;
            return long.TryParse(str?.Trim(), out value) ? value : defaultValue;
        }

        public static DateTime ConvertToDateTime(this string str, DateTime defaultValue)
        {
            DateTime value;
            return DateTime.TryParse(str?.Trim(), out value) ? value : defaultValue;
        }
    }
}
