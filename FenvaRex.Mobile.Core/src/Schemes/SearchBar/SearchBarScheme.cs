/*
 * Describes a search bar's font, icon names and layout, with colors and spacings held per
 * SearchBarState so each state can look different. Only Font and FontSize have defaults; the icon
 * names and all dictionaries start as null.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;

namespace FenvaRex.Mobile.Core.Schemes.SearchBar;

public class SearchBarScheme
{
    public Dictionary<SearchBarState, SearchBarColorScheme> SearchBarColorScheme { get; set; }
    public string Font { get; set; } = "Dormetix-Regular";
    public int FontSize { get; set; } = 16;
    public string SearchIcon { get; set; }
    public string BackIcon { get; set; }
    public string ClearIcon { get; set; }
    public string FiltersIcon { get; set; }
    /// <summary>
    /// All spacing values are integers keyed by state; reading a state that has no entry through
    /// the Dictionary indexer throws KeyNotFoundException.
    /// </summary>
    public Dictionary<SearchBarState, int> VerticalMargin { get; set; }
    public Dictionary<SearchBarState, int> CornerRadius { get; set; }
    public Dictionary<SearchBarState, int> IconToTextSpacing { get; set; }
    public Dictionary<SearchBarState, int> ClearIconToSeparatorSpacing { get; set; }
    public Dictionary<SearchBarState, int> FiltersIconToSeparatorSpacing { get; set; }
    public Dictionary<SearchBarState, int> StartMargin { get; set; }
    public Dictionary<SearchBarState, int> EndMargin { get; set; }
}
