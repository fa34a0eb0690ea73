/*
 * Presents one open trading position and keeps its profit-and-loss display in step with the domain
 * position. The constructor copies the market, open price and closeability from the position, then
 * fills the display values from the position's last known change, if it has one. Subscribe
 * attaches OrderOnValueChanged to the position's ValueChanged event, and each change then rewrites
 * the P&L, margin, price and status properties through SetProperty. UpdateItem swaps in a newer
 * position and detaches the handler around the swap. The commands are set from outside and are
 * only stored and exposed here.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using MvvmCross.Commands;
using IPosition = FenvaRex.Domain.Models.Interfaces.IPosition;
using Pnl = FenvaRex.Mobile.Core.Models.FormattedText.ProfitAndLossFormattedText;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions
{
    public class PositionPO : TransactionPOBase, IPositionPO
    {
        /// <summary>
        /// These keys are set only through SetLimitShortTextKey and SetStopShortTextKey and are
        /// read back by LimitShortText and StopShortText; plain field writes raise no property
        /// change.
        /// </summary>
        private string _limitShortTextKey;
        private string _stopShortTextKey;

        private IMarket _market;

        private IFormattedDecimal _openPrice;

        private decimal _profitAndLossValue;

        private string _formattedProfitAndLoss;

        private string _formattedProfitAndLossWithSign;

        private Pnl _profitAndLoss;

        private string _formattedQuoteProfitAndLoss;

        private string _formattedPositionDetailsLabel;

        private string _formattedPnLLabel;

        private bool _subscribed;

        private string _formattedMarginValue;

        private Origin _currentPriceOrigin;

        private Origin _profitAndLossOrigin;

        private IMvxCommand<IPosition> _openClosePositionConfirmationCommand;

        private IPosition _position;

        private bool _isLastPosition;

        private bool _isSinglePosition;

        private bool _isCloseable;

        private bool _isPartiallyCloseable;
        private IMvxCommand<IPOBase> _openClosePositionCommand;
        private IMvxAsyncCommand<IPOBase> _quickClosePositionCommand;
        private IMvxCommand<IPositionPO> _editPositionCommand;
        private IMvxCommand<IMarketHolder> _openMoreMenuCommand;
        private IMvxCommand _swipeStartedCommand;
        private bool _isExpanded;

        public PositionPO(
            IPosition position,
            IFormattedTextFactory formattedTextFactory,
            IOrderDetailsFormattedTextFactory orderDetailsFormattedTextFactory,
            IUserRoles userRoles)
            : base(position, formattedTextFactory, orderDetailsFormattedTextFactory, userRoles)
        {
            // Position must be assigned before SetPriceFromInitialData runs, because that method
            // reads Position.LastValue; a null position fails on the next line.
            Position = position;
            Market = position.Market;
            OpenPrice = position.OpenPrice;
            IsCloseable = position.IsCloseable;
            IsPartiallyCloseable = position.IsPartiallyCloseable;
            // If the position already carries a last value, the P&L fields are filled here before
            // any subscription exists, so the item shows figures at once.
            SetPriceFromInitialData();
        }
        public FormattedText FormattedTextMarketName { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IMarket Market { get => _market; private set => SetProperty(ref _market, value); }

        public IFormattedDecimal OpenPrice { [MethodImpl(MethodImplOptions.NoInlining)] get => _openPrice; set => SetProperty(ref _openPrice, value); }

        public decimal ProfitAndLossValue { [MethodImpl(MethodImplOptions.NoInlining)] get => _profitAndLossValue; set => SetProperty(ref _profitAndLossValue, value); }

        public string FormattedProfitAndLoss { [MethodImpl(MethodImplOptions.NoInlining)] get => _formattedProfitAndLoss; set => SetProperty(ref _formattedProfitAndLoss, value); }

        public string FormattedProfitAndLossWithSign { get => _formattedProfitAndLossWithSign; private set => SetProperty(ref _formattedProfitAndLossWithSign, value); }

        public ProfitAndLossFormattedText ProfitAndLoss { [MethodImpl(MethodImplOptions.NoInlining)] get => _profitAndLoss; set => SetProperty(ref _profitAndLoss, value); }

        public string FormattedQuoteProfitAndLoss { [MethodImpl(MethodImplOptions.NoInlining)] get => _formattedQuoteProfitAndLoss; set => SetProperty(ref _formattedQuoteProfitAndLoss, value); }

        public string FormattedPositionDetailsLabel { [MethodImpl(MethodImplOptions.NoInlining)] get => _formattedPositionDetailsLabel; set => SetProperty(ref _formattedPositionDetailsLabel, value); }

        /// <summary>
        /// Computed on each read from the base Limit and Stop, so it is true when either one is
        /// set; it has no field of its own.
        /// </summary>
        public bool IsTakeProfitAndStopLossVisible { [MethodImpl(MethodImplOptions.NoInlining)] get => Limit != null || Stop != null; }

        public string FormattedPnLLabel { [MethodImpl(MethodImplOptions.NoInlining)] get => _formattedPnLLabel; set => SetProperty(ref _formattedPnLLabel, value); }

        public bool Subscribed { [MethodImpl(MethodImplOptions.NoInlining)] get => _subscribed; set => SetProperty(ref _subscribed, value); }

        /// <summary>
        /// The transaction price of a position is its open price, so TransactionDetails and
        /// anything that reads Price see OpenPrice.
        /// </summary>
        public override IFormattedDecimal Price { [MethodImpl(MethodImplOptions.NoInlining)] get => OpenPrice; }

        public override ITransactionResultBase Result { [MethodImpl(MethodImplOptions.NoInlining)] get => Position; }

        /// <summary>
        /// A new TransactionDetails is built on every read from the current label, direction,
        /// quantity and open price, with null as the last argument.
        /// </summary>
        public override ITransactionDetails TransactionDetails { [MethodImpl(MethodImplOptions.NoInlining)] get => new TransactionDetails(OrderTypeLabel, OrderDirection, Quantity, Price, null); }

        public string FormattedMarginValue { [MethodImpl(MethodImplOptions.NoInlining)] get => _formattedMarginValue; set => SetProperty(ref _formattedMarginValue, value); }

        public Origin CurrentPriceOrigin { [MethodImpl(MethodImplOptions.NoInlining)] get => _currentPriceOrigin; set => SetProperty(ref _currentPriceOrigin, value); }

        public Origin ProfitAndLossOrigin { [MethodImpl(MethodImplOptions.NoInlining)] get => _profitAndLossOrigin; set => SetProperty(ref _profitAndLossOrigin, value); }
        
        public IMvxCommand<IPosition> OpenClosePositionConfirmationCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _openClosePositionConfirmationCommand; set => SetProperty(ref _openClosePositionConfirmationCommand, value); }

        public IPosition Position { get => _position; private set => SetProperty(ref _position, value); }

        public bool IsLastPosition { [MethodImpl(MethodImplOptions.NoInlining)] get => _isLastPosition; set => SetProperty(ref _isLastPosition, value); }

        public bool IsSinglePosition { [MethodImpl(MethodImplOptions.NoInlining)] get => _isSinglePosition; set => SetProperty(ref _isSinglePosition, value); }
        
        public bool IsCloseable { get => _isCloseable; private set => SetProperty(ref _isCloseable, value); }
        
        public bool IsPartiallyCloseable { get => _isPartiallyCloseable; private set => SetProperty(ref _isPartiallyCloseable, value); }

        public IMvxCommand<IPOBase> OpenClosePositionCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _openClosePositionCommand; set => SetProperty(ref _openClosePositionCommand, value); }

        public IMvxAsyncCommand<IPOBase> QuickClosePositionCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _quickClosePositionCommand; set => SetProperty(ref _quickClosePositionCommand, value); }

        public IMvxCommand<IPositionPO> EditPositionCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _editPositionCommand; set => SetProperty(ref _editPositionCommand, value); }

        public IMvxCommand<IMarketHolder> OpenMoreMenuCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _openMoreMenuCommand; set => SetProperty(ref _openMoreMenuCommand, value); }

        public IMvxCommand SwipeStartedCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _swipeStartedCommand; set => SetProperty(ref _swipeStartedCommand, value); }

        public override string LimitShortText { [MethodImpl(MethodImplOptions.NoInlining)] get => _limitShortTextKey; }

        public override string StopShortText { [MethodImpl(MethodImplOptions.NoInlining)] get => _stopShortTextKey; }

        /// <summary>
        /// Reads through Market, which the constructor takes from position.Market, so it needs that
        /// market to be non-null.
        /// </summary>
        public int MarketId { [MethodImpl(MethodImplOptions.NoInlining)] get => Market.Id; }

        public bool IsExpanded { [MethodImpl(MethodImplOptions.NoInlining)] get => _isExpanded; set => SetProperty(ref _isExpanded, value); }

        /// <summary>
        /// Each call adds one more handler, so calls should be balanced with Unsubscribe;
        /// Subscribed records the state that UpdateItem relies on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Subscribe()
        {
            Position.ValueChanged += OrderOnValueChanged;
            Subscribed = true;
        }

        /// <summary>
        /// Forwards to the domain position and changes nothing on this object directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAdjustmentsFromQuote(decimal bidAdjustment, decimal offerAdjustment)
        {
            Position.SetAdjustmentsFromQuote(bidAdjustment, offerAdjustment);
        }

        /// <summary>
        /// Detaches from the current Position only, so it must run before Position is replaced,
        /// which UpdateItem does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Unsubscribe()
        {
            Position.ValueChanged -= OrderOnValueChanged;
            Subscribed = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLimitShortTextKey(string key)
        {
            _limitShortTextKey = key;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetStopShortTextKey(string key)
        {
            _stopShortTextKey = key;
        }

        /// <summary>
        /// Items that are not IPositionPO are ignored. The handler is removed from the old position
        /// before the swap, so the old position can no longer write into this object. If it was
        /// subscribed and tryResubscribe is true, the handler is attached to the new position. For
        /// example, with wasSubscribed true and tryResubscribe false, the item ends unsubscribed
        /// and Subscribed is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateItem(ITransactionPO newItem, bool tryResubscribe = true)
        {
            if (newItem is not IPositionPO positionPO)
            {
                return;
            }

            var wasSubscribed = Subscribed;
            if (wasSubscribed)
            {
                Unsubscribe();
            }

            // The base update runs first, so the position-specific values below are set after
            // whatever the base copies.
            base.UpdateItem(newItem, tryResubscribe);
            Position = positionPO.Position;
            // Quantity and OpenPrice are re-read from the new domain position rather than taken
            // from the incoming presentation object.
            Quantity = Position.Quantity;
            OpenPrice = Position.OpenPrice;
            // Refreshes the display from the new position's last value; if that value is null, the
            // previous P&L figures stay in place.
            SetPriceFromInitialData();
            if (wasSubscribed && tryResubscribe)
            {
                Subscribe();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetValues()
        {
        }

        /// <summary>
        /// Runs both as the ValueChanged handler and directly from SetPriceFromInitialData, which
        /// passes this as sender. The sender is not used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OrderOnValueChanged(object sender, IPositionChange positionChange)
        {
            var profitAndLoss = positionChange.ProfitAndLoss;
            ProfitAndLossValue = profitAndLoss.Value;
            FormattedProfitAndLoss = profitAndLoss.FormattedWithoutCurrency;
            // A change without a currency sets CurrencyISO to null.
            CurrencyISO = profitAndLoss.Currency?.ISO;
            // Uses the current culture's separators. The three format sections give, for example,
            // 1234.5 as "+1,234.5", -0.256 as "-0.26" and 0 as "0.0".
            FormattedProfitAndLossWithSign = $"{profitAndLoss.Value:+#,##0.0#;-#,##0.0#;0.0}";
            // The Pnl text is built from the currency-less string set just above, so it must
            // follow that assignment.
            ProfitAndLoss = new Pnl(FormattedProfitAndLoss);
            FormattedQuoteProfitAndLoss = positionChange.QuoteProfitAndLoss.FormattedWithoutCurrency;
            FormattedMarginValue = positionChange.Margin.FormattedWithoutCurrency;
            ProfitAndLossOrigin = positionChange.Origin;
            MarketStatusSummary = positionChange.MarketStatusSummary;
            // A change with no current price keeps the previous price instead of clearing it.
            CurrentPrice = positionChange.CurrentPrice ?? CurrentPrice;
            PriceMoved = positionChange.PriceMoved;
            // Set last, after every value above has been written.
            ReceivedAnyUpdate = true;
        }

        /// <summary>
        /// Does nothing when the position has no last value yet; live values then arrive only
        /// through a subscription.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPriceFromInitialData()
        {
            if (Position.LastValue != null)
            {
                OrderOnValueChanged(this, Position.LastValue);
            }
        }
    }
}
