using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Trade
{
    public partial class KnockoutUpDownMarketSelectionPO
    {
        /// <summary>
        /// The selection of a knockout market's direction; choosing the other direction runs the
        /// given command, which moves the screen to the paired knockout market.
        /// </summary>
        public KnockoutUpDownMarketSelectionPO(IMarketPO marketPO, TransactionOutput transactionOutput, Direction direction,
            IMvxAsyncCommand changeKnockoutMarketCommand, bool isReadOnly = false)
            : base(marketPO, transactionOutput, direction, isReadOnly)
        {
            _changeKnockoutMarketCommand = changeKnockoutMarketCommand;
            _isReadOnly = isReadOnly;
        }

        /// <summary>
        /// The screen the selection is shown on, as its owner tells.
        /// </summary>
        public Type CurrentViewModelType { get; set; }

        public bool IsBuyButtonEnabled => !ButtonsDisabled;

        public bool IsBuyDirection => Direction == Direction.Buy;

        /// <summary>
        /// Shows the spread and prices of the market now selected. The account's least stop/limit distance (in percent) does
        /// not change the spread shown here.
        /// </summary>
        public void RefreshSpread(decimal? minStopLimitPercentage)
        {
            RefreshMarketPrices();
            RaisePropertyChanged(nameof(IsSpreadValueVisible));
        }

        /// <summary>
        /// A knockout market's spread is its market's spread.
        /// </summary>
        public void RefreshKnockoutSpread(decimal? minStopLimitPercentage) => RefreshSpread(minStopLimitPercentage);

        private Task ChangeKnockoutMarket(Direction direction) =>
            _changeKnockoutMarketCommand?.ExecuteAsync() ?? Task.CompletedTask;
    }
}
