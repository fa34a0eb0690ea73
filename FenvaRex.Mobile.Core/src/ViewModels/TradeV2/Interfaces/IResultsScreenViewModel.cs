/*
 * Exposes the PortfolioScreen that a view model gives as its results screen.
 */
using FenvaRex.Mobile.Core.NavigationParams.Enums;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces
{
  public interface IResultsScreenViewModel
  {
    PortfolioScreen ResultsScreen { get; }
  }
}
