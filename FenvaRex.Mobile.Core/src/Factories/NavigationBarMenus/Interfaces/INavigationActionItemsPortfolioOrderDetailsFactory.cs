namespace FenvaRex.Mobile.Core.Factories.NavigationBarMenus.Interfaces;

/// <summary>
/// Builds the navigation bar of a portfolio order's details screen.
/// </summary>
public interface INavigationActionItemsPortfolioOrderDetailsFactory : INavigationActionItemsFactory
{
}
