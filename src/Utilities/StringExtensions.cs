using System;

namespace Alvotor.Utilities.Extensions {
    /// <summary>
    /// String helpers that never throw for positions past the end of the text.
    /// </summary>
    public static class StringExtensions {
        /// <summary>
        /// Substring from startIndex to the end; a start past the end gives "".
        /// </summary>
        public static string SafeSubstring(this string text, int startIndex) {
            if (startIndex >= text.Length) {
                return "";
            }
            return text.Substring(startIndex);
        }
        /// <summary>
        /// Substring of at most length characters; a start past the end or a negative length gives
        /// "", and a length longer than what is left gives the rest.
        /// </summary>
        public static string SafeSubstring(this string text, int startIndex, int length) {
            string rest = text.SafeSubstring(startIndex);
            if (length <= 0) {
                return "";
            }
            return length < rest.Length ? rest.Substring(0, length) : rest;
        }
        /// <summary>
        /// True for null, "" and text of white space only.
        /// </summary>
        public static bool IsNullOrReallyEmpty(this string text) {
            return String.IsNullOrWhiteSpace(text);
        }
    }
}
