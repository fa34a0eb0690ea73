/*
 * Describes a crypto market order ticket for the view. The quantity can be entered as a unit count
 * or, where trade by value is available, as a notional value, and the active mode is selected
 * through CurrentSegment. The contract also exposes the placeholder, hint and decimal places for
 * the quantity input, placement of the order, and the inputs that feed the available quantity.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    using Actions.ActionsParameters.TradeV2.Interfaces;

    using Domain.Enums;
    using Domain.Models;
    using Domain.Models.Enums;
    using Domain.Models.Interfaces;



    using NavigationParams;

    public partial interface ITradeTicketCryptoMarketOrderPO : ITradeTicketMarketOrderPO
    {
        bool IsTradeByValueAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        Dictionary<System.Enum, string> MarketOrderQuantityTypeDictionary { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        MarketOrderQuantityType CurrentSegment { set; }

        string QuantityPlaceholder { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string QuantityHint { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        int QuantityDecimalPlaces { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IPlaceOrderV2ExecutionResult> PlaceTransactionAsync(IMarket market, Direction direction);

        /// <summary>
        /// In the shown implementation, a null argument falls back to the last tradeable funds,
        /// except in the notional-value segment.
        /// </summary>
        void UpdateQuantity(decimal? quantity = null);

        /// <summary>
        /// Sets the available quantity and, with trade by value, switches to the notional-value
        /// segment.
        /// </summary>
        void UpdateTradeableFunds(Money tradeableFunds);
    }
}
