/*
 * Foreground and background colour keys for a banner; both default to "clearColor".
 */
namespace FenvaRex.Mobile.Core.Schemes.Banners
{
    public class BannerColorScheme
    {
        public string ForegroundColorKey { get; set; } = "clearColor";

        public string BackgroundColorKey { get; set; } = "clearColor";
    }
}
