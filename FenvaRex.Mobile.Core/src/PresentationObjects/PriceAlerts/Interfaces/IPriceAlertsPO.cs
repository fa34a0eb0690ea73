/*
 * Describes a list of price alerts for one or several markets: a concurrent observable collection
 * of item entries, commands for selecting and adding alerts, and members for deleting them. It
 * also takes on the initialize, cleanup, collection-item and market-holder contracts.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces
{
    public interface IPriceAlertsPO : IPOBase, ICollectionItem, IInitialize, ICleanup, IMarketHolder
    {
        /// <summary>
        /// Elements are typed as IPriceAlertItemPO, so the collection can hold both IPriceAlertPO
        /// entries and the IPriceAlertFooterPO, since both derive from that type.
        /// </summary>
        ICiConcurrentObservableCollection<IPriceAlertItemPO> PriceAlerts { get; }

        IMvxCommand<IPriceAlertItemPO> PriceAlertSelectedCommand { get; }

        IMvxCommand AddAlertCommand { get; }

        IMarketPO MarketPO { get; set; }

        bool IsNoAlertsInfoVisible { get; }

        bool IsMultipleMarketsView { get; }

        AlertForDeletionInfo AlertForDeletionInfo { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SendAlertDeletionRequest();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RequestDismissingSnackbars();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddOrRemovePriceAlertFooterPO();

        /// <summary>
        /// The id is an int, the same type as AlertId on IPriceAlertPO.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DeletePriceAlert(int id);
    }
}
