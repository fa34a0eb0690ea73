/*
 * Market information tab: a web browser view model over a market, with a settable Initialized
 * flag.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IMarketInformationTabViewModel : IWebBrowserViewModel<IMarket>, ICollectionItem
    {
        bool Initialized { get; set; }
    }
}
