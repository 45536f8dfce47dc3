using System.Text.RegularExpressions;

namespace Tools
{
    public static class NumHelper
    {
        /// <summary>
        /// A mainland mobile number: 11 digits starting with 1 and a second digit 3-9.
        /// </summary>
        public static bool IsMobilePhone(string phone)
        {
            return phone != null && Regex.IsMatch(phone, @"^1[3-9]\d{9}$");
        }
    }
}
