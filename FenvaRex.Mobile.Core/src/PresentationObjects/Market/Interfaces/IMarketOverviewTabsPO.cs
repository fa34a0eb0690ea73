/*
 * Describes a market overview's tabs as a selectable collection of POs, together with the quote
 * shown above them. It raises property changes and is disposable.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Overview;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces
{
    /// <summary>
    /// The tabs of a market's overview screen, with the one shown.
    /// </summary>
    public interface IMarketOverviewTabsPO : ISelectableCollectionItemsHolder<IPOBase>, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Its RefreshAsync does nothing while its owner has no market.
        /// </summary>
        MarketOverviewPricePO PricePO { get; }

        /// <summary>
        /// The epic is nullable, so a call may name no market.
        /// </summary>
        Task RefreshQuoteForMarketAsync(int? epic, bool notifyAboutLongOperation);

        /// <summary>
        /// Takes the connectivity-change message that prompts the refresh.
        /// </summary>
        Task RefreshAndUpdateStatusInfoFor(InternetConnectionChangedMessage message);
    }
}
