/*
 * Builds the order details bar from commands attached through the base factory; Create looks up
 * the More command, so it throws ArgumentException until AttachCommandFor has supplied one.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.NavigationBarMenus.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Common;

namespace FenvaRex.Mobile.Core.Factories.NavigationBarMenus;

/// <summary>
/// The order details bar holds one item: the "more" menu, with the command attached for it.
/// </summary>
public class NavigationActionItemsPortfolioOrderDetailsFactory : NavigationActionItemsFactory, INavigationActionItemsPortfolioOrderDetailsFactory
{
    /// <summary>
    /// The localization provider is only handed to the base; this bar uses no localized text.
    /// </summary>
    public NavigationActionItemsPortfolioOrderDetailsFactory(ILocalizationProvider localizationProvider)
        : base(localizationProvider)
    {
    }

    /// <summary>
    /// A new bar is built on each call, so a command attached later shows only on the next Create.
    /// </summary>
    public override NavigationBarActions Create() => new NavigationBarActions
    {
        [NavigationActionItemType.More] = new NavigationActionItem
        {
            ImageName = "more",
            AccessibilityId = nameof(NavigationActionItemType.More),
            Command = GetCommandIfAvailable(NavigationActionItemType.More)
        }
    };
}
