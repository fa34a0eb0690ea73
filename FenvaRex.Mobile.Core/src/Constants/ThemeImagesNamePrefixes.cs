/*
 * Logo image name prefixes per platform: nameof yields the member name, so Droid is "DroidLogo"
 * and iOS is "iOSLogo".
 */
using System.Diagnostics.CodeAnalysis;

namespace FenvaRex.Mobile.Core.Constants
{
    public static class ThemeImagesNamePrefixes
    {
        public static class Logo
        {
            private const string Name = @"Logo";

            public static readonly string Droid = nameof(Droid) + Name;

            public static readonly string iOS = nameof(iOS) + Name;
        }
    }
}
