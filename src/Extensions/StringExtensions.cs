/*
 * Helpers that lowercase only a string's first character, or test that it holds just digits,
 * letters a to z, underscore, slash and backslash.
 */
using System.Linq;

namespace SplitTesting.Extensions
{
    public static class StringExtensions
    {
        public static string LowerizeFirstLetter(this string inputString)
        {
            // Empty input throws, since Substring(0, 1) needs at least one character.
            return inputString.Substring(0, 1).ToLower() + inputString.Substring(1, inputString.Length - 1);
        }

        public static bool ContainsOnlyAllowedCharacters(this string inputString)
        {
            var allowedChars = "0123456789abcdefghijklmnopqrstuvwxyz_/\\";
            // Case is ignored, so "ABC_1" passes, and an empty string passes too.
            return inputString.All(x => allowedChars.IndexOf(x.ToString(), System.StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
