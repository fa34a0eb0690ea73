/*
 * Adds a settable tags PO to the markets view model base.
 */
using FenvaRex.Mobile.Core.Models.Markets;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IMarketsSearchTagsViewModel : IMarketsViewModelBase
    {
        MarketSearchTagsPO TagsPO { get; set; }
    }
}
