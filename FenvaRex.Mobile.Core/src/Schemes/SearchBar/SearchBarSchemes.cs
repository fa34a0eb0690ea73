/*
 * Provides one ready-made search bar scheme, Normal, which fills in the Inactive and Active
 * states. Inactive draws a bar with rounded corners (radius 8) and tight spacing, for example 2
 * between icon and text. Active has square corners and wider spacing (12 between icon and text),
 * and adds colors for the query text, the separator and the action icons.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;

namespace FenvaRex.Mobile.Core.Schemes.SearchBar;

public static class SearchBarSchemes
{
    /// <summary>
    /// Normal is created once, and every access returns the same instance, so setting its
    /// properties or editing its dictionaries changes it for every caller. Font and FontSize keep
    /// the class defaults. Each dictionary fills only Inactive and Active. In the Inactive color
    /// scheme, the query, separator and action icon keys stay "clearColor".
    /// </summary>
    public static SearchBarScheme Normal { get; } = new SearchBarScheme
    {
        SearchIcon = "Search",
        BackIcon = "Baseline_Arrow_Back",
        ClearIcon = "Close",
        FiltersIcon = "Filter",
        CornerRadius = new Dictionary<SearchBarState, int>
        {
            [SearchBarState.Inactive] = 8,
            [SearchBarState.Active] = 0,
        },
        IconToTextSpacing = new Dictionary<SearchBarState, int>
        {
            [SearchBarState.Inactive] = 2,
            [SearchBarState.Active] = 12,
        },
        ClearIconToSeparatorSpacing = new Dictionary<SearchBarState, int>
        {
            [SearchBarState.Inactive] = 0,
            [SearchBarState.Active] = 8,
        },
        FiltersIconToSeparatorSpacing = new Dictionary<SearchBarState, int>
        {
            [SearchBarState.Inactive] = 0,
            [SearchBarState.Active] = 10,
        },
        StartMargin = new Dictionary<SearchBarState, int>
        {
            [SearchBarState.Inactive] = 4,
            [SearchBarState.Active] = 8,
        },
        EndMargin = new Dictionary<SearchBarState, int>
        {
            [SearchBarState.Inactive] = 16,
            [SearchBarState.Active] = 16,
        },
        VerticalMargin = new Dictionary<SearchBarState, int>
        {
            [SearchBarState.Inactive] = 6,
            [SearchBarState.Active] = 10,
        },
        SearchBarColorScheme = new Dictionary<SearchBarState, SearchBarColorScheme>
        {
            [SearchBarState.Inactive] = new SearchBarColorScheme
            {
                BackgroundColorKey = "searchBarInactiveBackgroundColor",
                PlaceholderColorKey = "searchBarInactivePlaceholderColor",
                SearchIconColorKey = "searchBarIconColor",
            },
            [SearchBarState.Active] = new SearchBarColorScheme
            {
                BackgroundColorKey = "searchBarActiveBackgroundColor",
                PlaceholderColorKey = "searchBarActivePlaceholderColor",
                QueryColorKey = "primaryTextColor",
                SeparatorColorKey = "underlineColor",
                ActionIconsColorKey = "searchBarIconColor",
                ActionIconsPressedColorKey = "iconPressedColor"
            }
        },
    };
}
