/*
 * Presentation state for a buy/sell selector bound to one market presentation object. It listens
 * to that object's PropertyChanged and answers each change by raising a refresh of all properties,
 * so prices, spread and status update together. Status arrives through Update or MarketStatus,
 * which recompute label states and whether the buttons are disabled. Direction changes re-raise
 * captions and label states. Subclasses can replace captions, prices, spread visibility and the
 * selection command.
 */
using System.ComponentModel;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Trade;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Markets;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.Schemes.Selectors.MarketDirectionSelector;
using FenvaRex.Mobile.Core.Themes.ColorDefinitions;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.Models.FormattedText;

namespace FenvaRex.Mobile.Core.PresentationObjects.Trade
{
    public partial class MarketDirectionSelectionPO : POBase, IMarketDirectionSelectionPO
    {
        private Direction _direction;
        private IMvxCommand<Direction> _directionSelectedCommand;
        private MarketStatusSummary _marketStatus;
        private MarketStatusSummary? _previousMarketStatus;
        private SelectionMode _selectionMode;
        private bool _forceHideSpreadValue;
        private MarketDirectionSegmentedControlType _segmentedControlType;
        private DirectionSelectorState _directionSelectorState;
        private bool _forceEnableButtons;
        private bool _isSellButtonEnabledOverride;
        private bool _isReadonly;
        private IMarketPO _marketPO;
        private TransactionOutput _transactionOutput;
        private FormattedText _buyLabelFormattedText;
        private FormattedText _sellLabelFormattedText;
        private bool _isDraggingSlider;

        /// <summary>
        /// Subscribe runs last, after every field is set. It raises a refresh of all properties
        /// even when marketPO is null and no handler gets attached.
        /// </summary>
        public MarketDirectionSelectionPO
            (IMarketPO marketPO
            , TransactionOutput transactionOutput
            , Direction direction = default
            , bool isReadOnly = false
            , DirectionSelectorState state = DirectionSelectorState.NormalSelector
            , SelectionMode selectionMode = SelectionMode.Select
            , MarketDirectionSegmentedControlType type = default)
        {
            _marketPO = marketPO;
            _transactionOutput = transactionOutput;
            _direction = direction;
            _directionSelectorState = state;
            _selectionMode = selectionMode;
            _isReadonly = isReadOnly;
            _segmentedControlType = type;

            Subscribe();
        }

        public MarketDirectionSegmentedControlType SegmentedControlType
        {
            get => _segmentedControlType;
            set
            {
                _segmentedControlType = value;
                // Scheme is derived from the control type, so its change is re-raised here.
                OnPropertyChanged(nameof(Scheme));
            }
        }

        public MarketStatusSummary MarketStatus
        {
            get => _marketStatus;
            set
            {
                // Assigning here also copies the value into _previousMarketStatus through
                // UpdateMarketStatusSummary. After any set through this property, both fields hold
                // the same status.
                _marketStatus = value;
                UpdatePriceLabelsState();
                UpdateMarketStatusSummary();
            }
        }

        public DirectionSelectorState DirectionSelectorState
        {
            get => _directionSelectorState;
            set
            {
                // Buy and sell label states are derived only from this value, so both are
                // re-raised.
                _directionSelectorState = value;
                OnPropertyChanged(nameof(BuyLabelState));
                OnPropertyChanged(nameof(SellLabelState));
            }
        }

        /// <summary>
        /// Null when there is no market model, otherwise a fixed icon name.
        /// </summary>
        public string MarketIconName => _marketPO?.Model == null ? null : "more_market";

        /// <summary>
        /// Checks run in priority order. ForceEnableButtons always enables. Forced spread hiding
        /// disables. A market allowing neither margin nor DMA disables. An Unknown status disables.
        /// Example: a tradeable market with status Unknown and no force flags passes the first
        /// three checks and returns true at the Unknown check.
        /// </summary>
        public bool ButtonsDisabled
        {
            get
            {
                if (_forceEnableButtons)
                    return false;

                if (_forceHideSpreadValue)
                {
                    return true;
                }

                if (AreOperationsNotAllowedOnTheMarket ||
                    IsNotOnTradePageWithNotTradeableMarket)
                {
                    return true;
                }

                if (Market.IsTradeable
                    && _marketStatus != MarketStatusSummary.Unknown)
                {
                    return false;
                }

                // Status cannot be Unknown here, since that case already returned. This expression
                // is therefore false, and a non-tradeable market with a known status leaves the
                // buttons enabled.
                return IsOnTradePageWithNotTradeableMarket;
            }
        }

        private bool AreOperationsNotAllowedOnTheMarket =>
            !Market.IsMarginAllowed && !Market.IsDmaAllowed;

        private bool IsNotOnTradePageWithNotTradeableMarket =>
            _marketStatus == MarketStatusSummary.Unknown
            && !_forceEnableButtons;

        /// <summary>
        /// True for an Unknown status unless the remembered status was ReadOnly and the mode is
        /// plain Select.
        /// </summary>
        private bool IsOnTradePageWithNotTradeableMarket =>
            _marketStatus == MarketStatusSummary.Unknown
            && (_previousMarketStatus != MarketStatusSummary.ReadOnly ||
                _selectionMode == SelectionMode.SelectAndEdit);

        /// <summary>
        /// The override flag keeps the sell button enabled even when ButtonsDisabled is true.
        /// </summary>
        public virtual bool IsSellButtonEnabled => _isSellButtonEnabledOverride || !ButtonsDisabled;
        public bool IsSpreadAndStatusDisabled => _forceHideSpreadValue || _isReadonly;
        /// <summary>
        /// The divider stays visible when the buttons are disabled but the market status is still
        /// shown.
        /// </summary>
        public bool ButtonsDividerVisible => !ButtonsDisabled || IsMarketStatusVisible;
        /// <summary>
        /// The getter needs both visible market spread text and no forced hiding. The setter
        /// inverts into ForceHideSpreadValue. Example: setting false sets that flag to true, which
        /// makes ButtonsDisabled true unless ForceEnableButtons is set.
        /// </summary>
        public virtual bool IsSpreadValueVisible
        {
            get => MarketPO.FormattedSpreadValueText.GetIsVisible() && !_forceHideSpreadValue;
            // A market that is closed or expired shows no spread and takes no direction.
            set => ForceHideSpreadValue = !value;
        }

        public bool ForceEnableButtons
        {
            get => _forceEnableButtons;
            set
            {
                _forceEnableButtons = value;
                OnPropertyChanged(nameof(ButtonsDisabled));
                OnPropertyChanged(nameof(ButtonsDividerVisible));
                OnPropertyChanged(nameof(IsSellButtonEnabled));
                OnPropertyChanged(nameof(IsSpreadAndStatusDisabled));
            }
        }

        /// <summary>
        /// Write-only. The stored value blocks the base selection command and feeds
        /// IsSpreadAndStatusDisabled.
        /// </summary>
        public bool IsReadOnly
        {
            set
            {
                _isReadonly = value;

                OnPropertyChanged(nameof(IsReadOnly));
                OnPropertyChanged(nameof(ButtonsDisabled));
                OnPropertyChanged(nameof(IsSpreadAndStatusDisabled));
            }
        }

        public IMarket Market => _marketPO?.Model;

        /// <summary>
        /// Created once on first read and reused afterwards. It ignores selections while read-only
        /// and ignores a repeat of the current direction. After a change it also raises a change
        /// for this command property itself.
        /// </summary>
        public virtual IMvxCommand<Direction> DirectionSelectedCommand
        {
            get
            {
                return _directionSelectedCommand ??= new MvxCommand<Direction>(
                    direction =>
                    {
                        if(_isReadonly)
                            return;

                        if (Direction == direction)
                            return;

                        Direction = direction;

                        NotifyPropertyChanged(nameof(DirectionSelectedCommand));
                    });
            }
        }

        /// <summary>
        /// Only the setter is public. While true, every market change recolours both price texts
        /// green before the refresh is raised.
        /// </summary>
        public bool ForceSetFormattedPriceTextStyle { set; private get;  }

        public IMarketPO MarketPO
        {
            get => _marketPO;
            // The old object is unsubscribed first, so it no longer calls back into this instance.
            // Subscribe then attaches the new one and raises a full refresh. Setting null only
            // detaches.
            set
            {
                Unsubscribe();
                _marketPO = value;
                Subscribe();
            }
        }

        public Direction SelectedDirection => Direction;

        /// <summary>
        /// Handlers added here join PropertyChanged, so they are called after a change, not before
        /// it.
        /// </summary>
        public event PropertyChangedEventHandler OnPropertyChanging
        {
            add => PropertyChanged += value;
            remove => PropertyChanged -= value;
        }

        public Direction Direction
        {
            get => _direction;
            // Notifications are raised even when the value is unchanged.
            set
            {
                _direction = value;
                OnPropertyChanged(nameof(Direction));
                NotifyPropertyChanged(nameof(BuyLabelText));
                NotifyPropertyChanged(nameof(SellLabelText));
                OnPropertyChanged(nameof(BuyLabelState));
                OnPropertyChanged(nameof(SellLabelState));
            }
        }

        public SelectionMode SelectionMode
        {
            get => _selectionMode;
            set
            {
                _selectionMode = value;
                OnPropertyChanged(nameof(ButtonsDisabled));
                OnPropertyChanged(nameof(ButtonsDividerVisible));
                OnPropertyChanged(nameof(IsMarketStatusVisible));
            }
        }

        public TransactionOutput TransactionOutput
        {
            get => _transactionOutput;
            set => _transactionOutput = value;
        }

        /// <summary>
        /// Requires a tradeable market, plain Select mode and a chosen direction.
        /// </summary>
        public virtual bool IsMarketStatusVisible => Market.IsTradeable &&
                                                     _selectionMode == SelectionMode.Select &&
                                                     _direction != Direction.Undefined;

        /// <summary>
        /// Builds a new snapshot on every read, so later direction changes do not alter an instance
        /// already handed out.
        /// </summary>
        public DirectionAndSelection DirectionAndSelection =>
            new DirectionAndSelection
            {
                Direction = Direction,
                SelectionMode = _selectionMode
            };

        public MarketDirectionPriceLabelState BuyLabelState => _directionSelectorState.GetBuyLabelPriceState();

        public MarketDirectionPriceLabelState SellLabelState => _directionSelectorState.GetSellLabelPriceState();

        /// <summary>
        /// Neither formatted-text setter raises a change notification.
        /// </summary>
        public FormattedText SellLabelFormattedText
        {
            get => _sellLabelFormattedText;
            set
            {
                _sellLabelFormattedText = value;
            }
        }

        public FormattedText BuyLabelFormattedText
        {
            get => _buyLabelFormattedText;
            set
            {
                _buyLabelFormattedText = value;
            }
        }

        /// <summary>
        /// By default the sell caption is the bid and the buy caption is the offer, matching the
        /// prices each side trades at.
        /// </summary>
        public virtual string SellLabelText => SellPrice.FormattedValueToDisplay;

        public virtual string BuyLabelText => BuyPrice.FormattedValueToDisplay;

        public bool ForceHideSpreadValue
        {
            get => _forceHideSpreadValue;
            set
            {
                _forceHideSpreadValue = value;
                OnPropertyChanged(nameof(ButtonsDisabled));
                OnPropertyChanged(nameof(IsSpreadAndStatusDisabled));
            }
        }

        protected virtual IFormattedDecimal BuyPrice => MarketPO.FormattedOfferPriceText;
        protected virtual IFormattedDecimal SellPrice => MarketPO.FormattedBidPriceText;

        private CiMarketDirectionSegmentedControlScheme Scheme => _segmentedControlType.GetScheme();

        /// <summary>
        /// Delegated to MarketPO. Nothing is raised here directly.
        /// </summary>
        public void SetAdjustmentsToPricing(decimal bidAdjustment, decimal offerAdjustment)
        {
            MarketPO.SetAdjustmentsToPricing(bidAdjustment, offerAdjustment);
        }

        public void RefreshMarketPrices()
        {
            MarketPO.RefreshMarketPrices();
        }

        /// <summary>
        /// Each call adds another handler, so repeat calls must be paired with Unsubscribe. The
        /// empty property name tells bindings that every property may have changed.
        /// </summary>
        public void Subscribe()
        {
            if (MarketPO != null)
            {
                MarketPO.PropertyChanged += MarketPropertyChanged;
            }

            NotifyPropertyChanged(string.Empty);
        }

        public void Unsubscribe()
        {
            if (MarketPO != null)
            {
                MarketPO.PropertyChanged -= MarketPropertyChanged;
            }
        }

        public bool IsDraggingSlider
        {
            get => _isDraggingSlider;
            set
            {
                _isDraggingSlider = value;
                OnPropertyChanged(nameof(IsDraggingSlider));
            }
        }

        /// <summary>
        /// A new price of the market: its status sets the buttons, its prices the labels.
        /// </summary>
        public void Update(MarketPriceUpdateParam updateParam)
        {
            // Going through the property runs the label-state and button refreshes. The captions
            // are then re-raised because prices may have moved.
            MarketStatus = updateParam.MarketStatusSummary;
            NotifyPropertyChanged(nameof(BuyLabelText));
            NotifyPropertyChanged(nameof(SellLabelText));
        }

        /// <summary>
        /// Both helpers forward to RaisePropertyChanged, so choosing between them changes nothing.
        /// </summary>
        private void OnPropertyChanged(string propertyName) => RaisePropertyChanged(propertyName);

        private void NotifyPropertyChanged(string propertyName) => RaisePropertyChanged(propertyName);

        public void UpdateBuyPrice()
        {
            NotifyPropertyChanged(nameof(BuyLabelText));
        }

        public void UpdateSellPrice()
        {
            NotifyPropertyChanged(nameof(SellLabelText));
        }

        private void MarketPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The recolouring comes before the refresh, so views reread text that already carries
            // the new colour.
            if (ForceSetFormattedPriceTextStyle)
            {
                MarketPO.FormattedBidPriceText.FirstColor = NullableColor.Green;
                MarketPO.FormattedOfferPriceText.FirstColor = NullableColor.Green;
            }

            NotifyPropertyChanged(string.Empty);
        }

        private void UpdatePriceLabelsState()
        {
            NotifyPropertyChanged(nameof(BuyLabelState));
            NotifyPropertyChanged(nameof(SellLabelState));
        }

        public void UpdateMarketStatusSummary()
        {
            // Called after _marketStatus is replaced, so the remembered status always ends equal
            // to the current one.
            _previousMarketStatus = _marketStatus;
            NotifyPropertyChanged(nameof(ButtonsDisabled));
            NotifyPropertyChanged(nameof(ButtonsDividerVisible));
            NotifyPropertyChanged(nameof(IsMarketStatusVisible));
        }
    }
}
