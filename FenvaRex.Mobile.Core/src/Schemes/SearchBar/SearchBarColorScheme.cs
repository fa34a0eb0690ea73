/*
 * Groups the color keys that paint one state of a search bar; every key starts as "clearColor", so
 * SearchBarSchemes sets only the keys each state needs.
 */
namespace FenvaRex.Mobile.Core.Schemes.SearchBar;

public class SearchBarColorScheme
{
    public string BackgroundColorKey { get; set; } = "clearColor";
    public string PlaceholderColorKey { get; set; } = "clearColor";
    public string QueryColorKey { get; set; } = "clearColor";
    public string SearchIconColorKey { get; set; } = "clearColor";
    public string SeparatorColorKey { get; set; } = "clearColor";
    public string ActionIconsColorKey { get; set; } = "clearColor";
    public string ActionIconsPressedColorKey { get; set; } = "clearColor";
}
