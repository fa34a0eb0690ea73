using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    /// <summary>
    /// The NFA user's transaction: from the ticket's values, from the position a confirmation shows,
    /// or from the first position of the details screen. A hedged position is one held long and short.
    /// </summary>
    public partial class NfaUserTransactionPropertiesFactory
    {
        public INfaUserTransactionProperties Create(IMarket market, Direction direction, bool isHedgeSelected, int marketPrecision, IPosition position) =>
            new NfaUserTransactionProperties(market, direction, isHedgeSelected, marketPrecision, position);

        public INfaUserTransactionProperties Create(ITradeConfirmationViewModel viewModel) =>
            Create(viewModel.TransactionResult as IPosition ?? throw new System.ArgumentException("The confirmation shows no position.", nameof(viewModel)));

        public INfaUserTransactionProperties Create(IPositionDetailsViewModel viewModel) =>
            Create(viewModel.PositionsAggregate.Positions.First());

        private INfaUserTransactionProperties Create(IPosition position) =>
            Create(position.Market, position.Direction, position.PositionMethod == PositionMethod.LongAndShort, position.Market.TickDecimalPlaces(), position);
    }
}
