/*
 * Extends the market holder contract with a presentation object for choosing the market and
 * direction.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces
{
  public interface IMarketDirectionSelectionHolder : IMarketHolder
  {
    IMarketDirectionSelectionPO MarketDirectionSelectionPO { get; }
  }
}
