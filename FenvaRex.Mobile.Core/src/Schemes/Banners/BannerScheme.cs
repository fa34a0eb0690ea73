/*
 * Layout, font and colour settings for a banner, each with a default that callers or presets can
 * override. BannerColorScheme stays null unless it is assigned, as every preset in BannerSchemes
 * does.
 */
namespace FenvaRex.Mobile.Core.Schemes.Banners
{
    public class BannerScheme
    {
        public int IconWidth { get; set; } = 24;

        public int IconHeight { get; set; } = 24;

        public int IconToStartMargin { get; set; } = 16;

        /// <summary>
        /// Presets for compact banners lower this value, and MessageVerticalMargin, to 4.
        /// </summary>
        public int IconVerticalMinimumMargin { get; set; } = 8;

        public int MessageVerticalMargin { get; set; } = 12;

        public int MessageToIconMargin { get; set; } = 8;

        public int MessageToEndMargin { get; set; } = 16;

        public int SideNoteToEndMargin { get; set; } = 16;

        public string TitleFont { get; set; } = "Dormetix-Medium";

        public string MessageFont { get; set; } = "Dormetix-Regular";

        public string SideNoteFont { get; set; } = "Dormetix-Regular";

        public int MessageFontSize { get; set; } = 14;

        public int SideNoteFontSize { get; set; } = 14;

        public int SideNoteMaxNumberOfLines { get; set; } = 1;

        public BannerColorScheme? BannerColorScheme { get; set; }

        /// <summary>
        /// Names the icon used for the banner by default.
        /// </summary>
        public string DefaultIconName { get; set; } = "Trade_Fail";

        public int MessageMinFontSize { get; set; } = 2;

        /// <summary>
        /// No initializer, so this defaults to 0.
        /// </summary>
        public int MessageMaxNumberOfLines { get; set; }

        public int MessageFontGranularity { get; set; } = 1;
    }
}
