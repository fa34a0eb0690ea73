/*
 * Font face names for one family, each made of the family prefix, a hyphen and a weight or style
 * such as Regular, Bold or ThinItalic; there are twelve faces in all.
 */
namespace FenvaRex.Mobile.Core.Schemes.Fonts
{
    public static class Dormetix
    {
        /// <summary>
        /// Being const, each string is copied into callers at build time, so a changed name reaches
        /// other assemblies only after they are rebuilt.
        /// </summary>
        public const string Regular = "Dormetix-Regular";
        public const string Black = "Dormetix-Black";
        public const string Light = "Dormetix-Light";
        public const string BoldItalic = "Dormetix-BoldItalic";
        public const string LightItalic = "Dormetix-LightItalic";
        public const string Thin = "Dormetix-Thin";
        public const string MediumItalic = "Dormetix-MediumItalic";
        public const string Medium = "Dormetix-Medium";
        public const string Bold = "Dormetix-Bold";
        public const string BlackItalic = "Dormetix-BlackItalic";
        public const string Italic = "Dormetix-Italic";
        public const string ThinItalic = "Dormetix-ThinItalic";
    }
}
