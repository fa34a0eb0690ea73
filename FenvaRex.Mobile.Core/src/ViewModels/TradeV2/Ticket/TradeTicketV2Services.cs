// UiCoordinator stands in for the device head's chrome (its bottom bar): it keeps the state for the view to read.
using System;
using System.Collections.Generic;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.Common;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// The head's chrome the ticket hides or shows (a device stand-in: the state is kept for the view to read).
    /// </summary>
    public interface IUiCoordinator
    {
        void ShowHideBottomBar(bool show);
    }

    public class UiCoordinator : IUiCoordinator
    {
        public bool IsBottomBarVisible { get; private set; } = true;

        public void ShowHideBottomBar(bool show) => IsBottomBarVisible = show;
    }

    /// <summary>
    /// Whether chart taps snap the ticket's price, per market (market id, disabled); snapping is on until turned off.
    /// </summary>
    public interface IPriceSnapService
    {
        IObservable<(int MarketId, bool IsDisabled)> SnapDisabled { get; }
    }

    public class PriceSnapService : IPriceSnapService
    {
        private readonly BehaviorSubject<(int MarketId, bool IsDisabled)> _snapDisabled = new BehaviorSubject<(int, bool)>((0, false));

        public IObservable<(int MarketId, bool IsDisabled)> SnapDisabled => _snapDisabled;
    }

    public class NativeViewIdPhysicalId
    {
        public int NativeViewId { get; set; }

        public int PhysicalId { get; set; }
    }

    /// <summary>
    /// The last prices a home-screen trade widget shows for its market.
    /// </summary>
    public interface IWidgetsRepository
    {
        void UpdateTradeWidgetPrices(NativeViewIdPhysicalId widget, decimal bid, decimal offer);
    }

    public class WidgetsRepository : IWidgetsRepository
    {
        private readonly Dictionary<(int, int), (decimal Bid, decimal Offer)> _prices = new Dictionary<(int, int), (decimal, decimal)>();

        public void UpdateTradeWidgetPrices(NativeViewIdPhysicalId widget, decimal bid, decimal offer)
        {
            lock (_prices)
            {
                _prices[(widget.NativeViewId, widget.PhysicalId)] = (bid, offer);
            }
        }
    }

    public class ClientSettings
    {
        public bool AlwaysRefreshChart { get; set; }

        /// <summary>
        /// Whether an order's confirmation tells how its proceeds are paid out.
        /// </summary>
        public bool OrderProceedsDisclaimer { get; set; }

        /// <summary>
        /// Whether the client's stops are guaranteed (a loss limit guarantee); null when unknown.
        /// </summary>
        public bool? LossLimitGuarantee { get; set; }
    }

    /// <summary>
    /// The client's settings as the ticket reads them.
    /// </summary>
    public interface IAggregatedSettingsService
    {
        ClientSettings CurrentClientSettings { get; }
    }

    public class AggregatedSettingsService : IAggregatedSettingsService
    {
        public ClientSettings CurrentClientSettings { get; } = new ClientSettings();
    }

    public class CacheModel
    {
        public ClientSettings SettingsModel { get; } = new ClientSettings();
    }

    public static class HistoryServiceExtensions
    {
        private static readonly ConditionalWeakTable<IHistoryService, object> LastUpdateTypes = new ConditionalWeakTable<IHistoryService, object>();

        /// <summary>
        /// Marks what the screen left last updated (an order, when the ticket closes).
        /// </summary>
        public static void SetOptionLastUpdateType(this IHistoryService history, HistoryLastUpdateType updateType) =>
            LastUpdateTypes.AddOrUpdate(history, updateType);

        public static HistoryLastUpdateType? GetOptionLastUpdateType(this IHistoryService history) =>
            LastUpdateTypes.TryGetValue(history, out var updateType) ? (HistoryLastUpdateType)updateType : null;
    }
}
