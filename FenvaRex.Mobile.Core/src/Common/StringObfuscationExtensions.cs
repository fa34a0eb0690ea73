using System;

namespace FenvaRex.Mobile.Core.Common
{
    /// <summary>
    /// A deliberate non-decoding stand-in: the performance-diagnostic screen asks to un-hide a
    /// hidden password, and hidden strings are not decoded in this build, so this only throws.
    /// </summary>
    public static class StringObfuscationExtensions
    {
        public static string Unobfuscate(this string value) =>
            throw new NotSupportedException("Hidden strings are not decoded in this build.");
    }
}
