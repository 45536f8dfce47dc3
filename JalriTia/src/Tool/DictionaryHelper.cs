using System.Collections.Generic;
using System.Linq;

namespace JalriTia.Tool
{
    /// <summary>
    /// Helpers for signing parameters: sort by key, then join as k=v pairs.
    /// </summary>
    public static class DictionaryHelper
    {
        /// <summary>
        /// A copy ordered by key (ordinal).
        /// </summary>
        public static Dictionary<string, string> Sort(Dictionary<string, string> dict)
        {
            return dict.OrderBy(p => p.Key, System.StringComparer.Ordinal).ToDictionary(p => p.Key, p => p.Value);
        }

        /// <summary>
        /// "k1=v1&amp;k2=v2" in the dictionary's order.
        /// </summary>
        public static string CreateLinkString(Dictionary<string, string> dict)
        {
            return string.Join("&", dict.Select(p => p.Key + "=" + p.Value));
        }
    }
}
