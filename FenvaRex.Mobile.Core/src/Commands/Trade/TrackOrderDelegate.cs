using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    /// <summary>
    /// Tracks an order event step by step.
    /// </summary>
    /// <param name="direction">The buy/sell direction.</param>
    /// <param name="assetClass">The asset class.</param>
    /// <param name="marketName">The market name.</param>
    /// <param name="takeProfitSet">Whether or not Take Profit has been set.</param>
    /// <param name="stopLossSet">Whether or not Stop Loss has been set.</param>
    /// <param name="source">The source of the event.</param>
    internal delegate void TrackOrderDelegate(
        Direction direction,
        string assetClass,
        string marketName,
        bool takeProfitSet,
        bool stopLossSet,
        string source = null);
}
