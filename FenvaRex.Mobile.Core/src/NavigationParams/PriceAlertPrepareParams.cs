/*
 * Describes a price alert screen: an optional alert id, the market, and whether the user arrived
 * from market search. PriceAlertState is derived from the id, so no id means creating an alert and
 * any id means updating one.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Shared.Libs.ExtensionMethods;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class PriceAlertPrepareParams : IPriceAlertPrepareParams
    {
        private readonly bool _isNavigatedFromSearchMarket;
        private readonly int? _alertId;
        private readonly IMarket _market;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertPrepareParams(int? alertId, IMarket market, bool isNavigatedFromSearchMarket = false)
        {
            _alertId = alertId;
            // Because of the null-conditional, ThrowIfNull only ever sees a non-null market, and a
            // null market is stored as null.
            _market = market?.ThrowIfNull(nameof(market));
            _isNavigatedFromSearchMarket = isNavigatedFromSearchMarket;
        }

        /// <summary>
        /// For a new alert: the id stays null, so PriceAlertState is Create, and
        /// IsNavigatedFromSearchMarket is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertPrepareParams(IMarket market)
        {
            _market = market.ThrowIfNull(nameof(market));
        }

        public bool IsNavigatedFromSearchMarket { [MethodImpl(MethodImplOptions.NoInlining)] get => _isNavigatedFromSearchMarket; }

        public int? AlertId { [MethodImpl(MethodImplOptions.NoInlining)] get => _alertId; }

        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get => _market; }

        /// <summary>
        /// For example, alertId 7 gives State.Update, and a null alertId gives State.Create.
        /// </summary>
        public State PriceAlertState { [MethodImpl(MethodImplOptions.NoInlining)] get => _alertId == null ? State.Create : State.Update; }
    }
}
