using System;

namespace Obsalin
{
    public static class StringExtensions
    {
        /// <summary>
        /// The text between the first start and the end that follows it; "" when either is missing.
        /// </summary>
        public static string GetBetween(this string s, string start, string end)
        {
            int from = s.IndexOf(start, StringComparison.Ordinal);
            if (from < 0) return "";
            from += start.Length;
            int to = s.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? "" : s.Substring(from, to - from);
        }
    }
}
