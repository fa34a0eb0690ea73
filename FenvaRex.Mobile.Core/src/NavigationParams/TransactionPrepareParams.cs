using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// A new transaction on a market, at the quantity asked for: no signal or existing order.
    /// </summary>
    public class TransactionPrepareParams : ITransactionPrepareParams
    {
        /// <summary>
        /// A trade to buy: the side and segment a ticket opens on when none is asked for.
        /// </summary>
        public TransactionPrepareParams(IMarket market)
            : this(market, Direction.Buy, TransactionGeneralType.Trade)
        {
        }

        public TransactionPrepareParams(IMarket market, Direction direction, TransactionGeneralType transactionGeneralType, IFormattedDecimal quantity = null)
        {
            Market = market;
            Direction = direction;
            TransactionGeneralType = transactionGeneralType;
            Quantity = quantity;
        }

        public IMarket Market { get; }

        public ISmartSignalPO Signal { get; init; }

        public Direction Direction { get; }

        public IFormattedDecimal Quantity { get; }

        public State State => default;

        public TransactionGeneralType TransactionGeneralType { get; }

        public IOrder Order => null;
    }
}
