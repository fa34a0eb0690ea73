/*
 * Direction selector for knockout markets, where choosing a direction also switches the knockout
 * market instead of only recording the choice. Both button captions follow the current Direction,
 * and the sell button's enabled state mirrors the buy button's. The market status is always
 * hidden. Selection runs through an asynchronous command that stores the new Direction first and
 * then awaits ChangeKnockoutMarket, while a static flag turns away further selections.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Markets;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.MarketDetails;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Trade
{
    public partial class KnockoutUpDownMarketSelectionPO : MarketDirectionSelectionPO
    {
        /// <summary>
        /// Static, so one flag is shared by every instance. While any selector awaits a market
        /// change, the command on all of them ignores new directions.
        /// </summary>
        private static bool _isChangingDirection;
        private readonly IMvxAsyncCommand _changeKnockoutMarketCommand;
        private IMvxCommand<Direction> _directionSelectedCommand;

        public override bool IsMarketStatusVisible => false;

        private KnockoutMarketType _knockoutMarketType;

        public KnockoutMarketType KnockoutMarketType
        {
            get => _knockoutMarketType;
            set => _knockoutMarketType = value;
        }

        public override string BuyLabelText
        {
            get
            {
                string buyLabelText;

                // Example: after Sell is chosen this returns the Short caption. Undefined or any
                // other value falls to the Bull caption.
                switch (this.Direction)
                {
                    case Direction.Buy:
                        buyLabelText = Resources.Strings.Instrument_KnockoutType_Long;
                        break;
                    case Direction.Sell:
                        buyLabelText = Resources.Strings.Instrument_KnockoutType_Short;
                        break;
                    default:
                        buyLabelText = Resources.Strings.Instrument_KnockoutType_Bull;
                        break;
                }

                return buyLabelText;
            }
        }

        /// <summary>
        /// Same mapping as BuyLabelText, so both buttons always show the same caption for a given
        /// Direction.
        /// </summary>
        public override string SellLabelText
        {
            get
            {
                string sellLabelText;

                switch (this.Direction)
                {
                    case Direction.Buy:
                        sellLabelText = Resources.Strings.Instrument_KnockoutType_Long;
                        break;
                    case Direction.Sell:
                        sellLabelText = Resources.Strings.Instrument_KnockoutType_Short;
                        break;
                    default:
                        sellLabelText = Resources.Strings.Instrument_KnockoutType_Bull;
                        break;
                }

                return sellLabelText;
            }
        }

        public override bool IsSpreadValueVisible => MarketPO.FormattedSpreadValueText.GetIsVisible();

        /// <summary>
        /// Starts in compact mode unless a caller sets it otherwise.
        /// </summary>
        public bool IsInCompactMode { set; get; } = true;

        private readonly bool _isReadOnly;

        private bool IsOnMarketOverviewPage => CurrentViewModelType == typeof(MarketOverviewViewModel);

        /// <summary>
        /// Drops the base rule, which combines the override flag with ButtonsDisabled, so the two
        /// buttons are always enabled or disabled together.
        /// </summary>
        public override bool IsSellButtonEnabled => IsBuyButtonEnabled;

        private bool _ignoreNextDirectionChange = false;

        public override IMvxCommand<Direction> DirectionSelectedCommand
        {
            get
            {
                // Guards run in order. Read-only exits first. A pending one-shot skip is consumed
                // next, even for a selection that would otherwise do nothing. Then the shared busy
                // flag and an unchanged direction cause a return without action.
                return _directionSelectedCommand ??= new MvxAsyncCommand<Direction>(
                    async direction =>
                {
                    if (_isReadOnly)
                        return;

                    if(_ignoreNextDirectionChange)
                    {
                        _ignoreNextDirectionChange = false;
                        return;
                    }

                    if (_isChangingDirection)
                        return;

                    if (Direction == direction)
                        return;

                    // Set before the await, so captions and label states refresh at once while the
                    // market change is still running.
                    Direction = direction;

                    // Raised only around the await, so a second tap during a slow market change is
                    // dropped rather than queued.
                    _isChangingDirection = true;
                    await ChangeKnockoutMarket(direction);
                    _isChangingDirection = false;
                });
            }
        }
    }
}
