/*
 * Extension forms of the string null, empty and whitespace checks, callable even on a null string.
 */
namespace SOLRIRO.FenvaRex.Common.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNullOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);

        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);
    }
}
