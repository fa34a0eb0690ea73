using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using MvvmCross.Commands;
using IPosition = FenvaRex.Domain.Models.Interfaces.IPosition;
using Pnl = FenvaRex.Mobile.Core.Models.FormattedText.ProfitAndLossFormattedText;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions
{
    /// <summary>
    /// One row in the open-positions list, wrapping a single domain position. It exposes the
    /// market, prices, profit and loss, margin, and the close, edit and more-menu commands.
    /// </summary>
    public class PositionPO : TransactionPOBase, IPositionPO
    {
        /// <summary>
        /// Localisation keys for the limit and stop short labels. They are set through
        /// SetLimitShortTextKey and SetStopShortTextKey and read back through the LimitShortText
        /// and StopShortText overrides.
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

        /// <summary>
        /// Records whether this row currently holds a subscription. Subscribe and Unsubscribe are
        /// the pair that changes it.
        /// </summary>
        private bool _subscribed;

        private string _formattedMarginValue;

        /// <summary>
        /// Origin of the current price and of the profit and loss. These are kept apart so each
        /// value can report its own source.
        /// </summary>
        private Origin _currentPriceOrigin;

        private Origin _profitAndLossOrigin;

        private IMvxCommand<IPosition> _openClosePositionConfirmationCommand;

        /// <summary>
        /// The domain position behind this row. Only this class can replace it, because the setter
        /// is private.
        /// </summary>
        private IPosition _position;

        /// <summary>
        /// Layout flags for the row's place in its group: whether it is the last row, or the only
        /// row.
        /// </summary>
        private bool _isLastPosition;

        private bool _isSinglePosition;

        /// <summary>
        /// Whether the position can be fully or partially closed. The setters are private, so
        /// outside code cannot change these flags directly.
        /// </summary>
        private bool _isCloseable;

        private bool _isPartiallyCloseable;
        private IMvxCommand<IPOBase> _openClosePositionCommand;
        private IMvxAsyncCommand<IPOBase> _quickClosePositionCommand;
        private IMvxCommand<IPositionPO> _editPositionCommand;
        private IMvxCommand<IMarketHolder> _openMoreMenuCommand;
        private IMvxCommand _swipeStartedCommand;
        private bool _isExpanded;
        /// <summary>
        /// Market name prepared as formatted text for display.
        /// </summary>
        public FormattedText FormattedTextMarketName { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IMarket Market { get => _market; [MethodImpl(MethodImplOptions.NoInlining)] private set { } }

        public IFormattedDecimal OpenPrice { [MethodImpl(MethodImplOptions.NoInlining)] get => _openPrice; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public decimal ProfitAndLossValue { [MethodImpl(MethodImplOptions.NoInlining)] get => _profitAndLossValue; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public string FormattedProfitAndLoss { [MethodImpl(MethodImplOptions.NoInlining)] get => _formattedProfitAndLoss; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public string FormattedProfitAndLossWithSign { get => _formattedProfitAndLossWithSign; [MethodImpl(MethodImplOptions.NoInlining)] private set { } }

        public ProfitAndLossFormattedText ProfitAndLoss { [MethodImpl(MethodImplOptions.NoInlining)] get => _profitAndLoss; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public string FormattedQuoteProfitAndLoss { [MethodImpl(MethodImplOptions.NoInlining)] get => _formattedQuoteProfitAndLoss; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public string FormattedPositionDetailsLabel { [MethodImpl(MethodImplOptions.NoInlining)] get => _formattedPositionDetailsLabel; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public bool IsTakeProfitAndStopLossVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public string FormattedPnLLabel { [MethodImpl(MethodImplOptions.NoInlining)] get => _formattedPnLLabel; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public bool Subscribed { [MethodImpl(MethodImplOptions.NoInlining)] get => _subscribed; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Overrides of the transaction base members, supplying this position's price, result and
        /// details.
        /// </summary>
        public override IFormattedDecimal Price { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public override ITransactionResultBase Result { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public override ITransactionDetails TransactionDetails { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public string FormattedMarginValue { [MethodImpl(MethodImplOptions.NoInlining)] get => _formattedMarginValue; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public Origin CurrentPriceOrigin { [MethodImpl(MethodImplOptions.NoInlining)] get => _currentPriceOrigin; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public Origin ProfitAndLossOrigin { [MethodImpl(MethodImplOptions.NoInlining)] get => _profitAndLossOrigin; [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        
        public IMvxCommand<IPosition> OpenClosePositionConfirmationCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _openClosePositionConfirmationCommand; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public IPosition Position { get => _position; [MethodImpl(MethodImplOptions.NoInlining)] private set { } }

        public bool IsLastPosition { [MethodImpl(MethodImplOptions.NoInlining)] get => _isLastPosition; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public bool IsSinglePosition { [MethodImpl(MethodImplOptions.NoInlining)] get => _isSinglePosition; [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        
        public bool IsCloseable { get => _isCloseable; [MethodImpl(MethodImplOptions.NoInlining)] private set { } }
        
        public bool IsPartiallyCloseable { get => _isPartiallyCloseable; [MethodImpl(MethodImplOptions.NoInlining)] private set { } }

        public IMvxCommand<IPOBase> OpenClosePositionCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _openClosePositionCommand; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public IMvxAsyncCommand<IPOBase> QuickClosePositionCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _quickClosePositionCommand; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public IMvxCommand<IPositionPO> EditPositionCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _editPositionCommand; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public IMvxCommand<IMarketHolder> OpenMoreMenuCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _openMoreMenuCommand; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public IMvxCommand SwipeStartedCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _swipeStartedCommand; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public override string LimitShortText { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public override string StopShortText { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Numeric id of the position's market, exposed separately from the Market object.
        /// </summary>
        public int MarketId { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public bool IsExpanded { [MethodImpl(MethodImplOptions.NoInlining)] get => _isExpanded; [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Starts change notifications for this row. Pair every call with Unsubscribe, so a row
        /// removed from the list stops receiving updates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Subscribe()
        {
        }

        /// <summary>
        /// Takes the bid and offer adjustments from a quote as two separate values, one per side.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAdjustmentsFromQuote(decimal bidAdjustment, decimal offerAdjustment)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Unsubscribe()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLimitShortTextKey(string key)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetStopShortTextKey(string key)
        {
        }

        /// <summary>
        /// Refreshes this row from another transaction item. tryResubscribe defaults to true, so
        /// callers that must not resubscribe have to pass false explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateItem(ITransactionPO newItem, bool tryResubscribe = true)
        {
        }

        /// <summary>
        /// Returns the displayed values to their starting state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetValues()
        {
        }

        /// <summary>
        /// Handles IPositionChange notifications raised for the position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OrderOnValueChanged(object sender, IPositionChange positionChange)
        {
        }

        /// <summary>
        /// Fills the price from the data the row was first built with, before any live update
        /// arrives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPriceFromInitialData()
        {
        }
    }
}
