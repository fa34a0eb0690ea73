/*
 * Drives the confirmation screen of an RFQ order while its quote is live. Prepare registers the
 * transaction, builds the order summaries, works out how long the quote lasts and starts a
 * repeating acceptance timer. Timer ticks and server heartbeats both advance one shared counter,
 * and heartbeats also shrink the remaining time. When time runs out, the view either trades
 * against the quote or closes. Order updates for the same transaction arrive through
 * OnRfqUpdateArrived; they stop the timer and, on a rejected status, show a popup before closing.
 * OnAttachEvents must run after Prepare, since the timer it subscribes to is created there.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Base;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using MvvmCross.Commands;
using Timer = System.Timers.Timer;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    public partial class RfqOrderV2ConfirmationViewModel : TradeOrderV2ConfirmationViewModelBase<IRfqOrderV2ConfirmationViewModelParams>,
                                                   IRfqOrderV2ConfirmationViewModel,
                                                   IOrderV2UpdatesListenerViewModelBase
    {
        private const string GbpIso = "GBP";
        /// <summary>
        /// Passed to the timer factory; the tick handler counts every tick as one second.
        /// </summary>
        private const int RfqAcceptanceTimerInterval = 1000;
        /// <summary>
        /// Sets where the counter starts within the quote's lifetime: a 30-second quote starts it
        /// at 9 s, so with no heartbeat changes it reaches 30 s after 21 ticks.
        /// </summary>
        private const double DefaultCriticalTimeStartFraction = 0.3;

        private readonly IPlaceRfqOrderV2Action _placeRfqOrderAction;
        private readonly ITradeAgainstQuoteV2Action _tradeAgainstQuoteAction;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IRfqV2UpdatesResponseHandler _rfqV2UpdatesResponseHandler;
        private readonly ICashEquityOrderSummaryV2Factory _cashEquityOrderSummaryV2Factory;
        private readonly ICurrencyRepository _currencyRepository;
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private readonly IHeartbeatSubscription _heartbeatSubscription;
        /// <summary>
        /// Stopping leaves this instance in place, so its Interval can still be read after the
        /// countdown ends.
        /// </summary>
        private SOLRIRO.Shared.Abstractions.Timers.ITimerWrapper _acceptanceTimer;
        private bool _isInitialized;
        private bool _isWaitingForQuote;
        private CancellationTokenSource _placeOrderCts;
        private IFormattedDecimal _price;
        /// <summary>
        /// Counter seeded by SetQuoteExpirationTime. It grows by one second on each timer tick and
        /// on each heartbeat that reaches UpdateTimerAndOrderSummary.
        /// </summary>
        private TimeSpan _quoteAcceptanceCriticalTime;
        /// <summary>
        /// Exact span left when Prepare ran. The timer text and the critical-style check use it,
        /// and heartbeats never adjust it.
        /// </summary>
        private TimeSpan _quoteExpirationTime;
        private Task<IPlaceOrderResponse> _placeRfqOrderTask;
        private bool _requestIsRejected;
        /// <summary>
        /// Server time minus the change's LastChangedDateTimeUtc. It is added to each heartbeat's
        /// time to estimate the current server time.
        /// </summary>
        private TimeSpan _actualTimeDifference;
        private HeartbeatChange _heartbeatChange;
        private LabelStyle _acceptTimerLabelStyle = LabelStyle.RfqAcceptanceTimer;
        private Guid _transactionId;
        private OrderV2Change _orderV2Change;

        public LabelStyle AcceptTimerLabelStyle
        {
            get => _acceptTimerLabelStyle;
            private set => SetProperty(ref _acceptTimerLabelStyle, value);
        }

        /// <summary>
        /// Write-only. While true, Prepare skips the summary refresh and an expired countdown does
        /// not trade; any order update clears it.
        /// </summary>
        public bool IsWaitingForQuote
        {
            set => _isWaitingForQuote = value;
        }

        /// <summary>
        /// Remaining quote time in whole seconds. Heartbeats reduce it, and the tick handler
        /// compares the counter against it.
        /// </summary>
        public TimeSpan QuoteExpirationTime { get; private set; }

        /// <summary>
        /// UpdateLsResponse drops any change whose TransactionId differs from this one.
        /// </summary>
        public Guid TransactionId
        {
            get => _transactionId;
            private set => _transactionId = value;
        }

        /// <summary>
        /// Stores any value, but only a non-null change is processed. It uses the rejection flag
        /// the caller stored just before.
        /// </summary>
        private OrderV2Change OrderV2Change
        {
            set
            {
                _orderV2Change = value;

                if (value == null)
                    return;

                UpdateLsResponse(value, _requestIsRejected);
            }
        }

        /// <summary>
        /// The flag is stored before the property is set because the setter passes it on. Updates
        /// after the view is destroyed are ignored.
        /// </summary>
        public void OnRfqUpdateArrived(OrderV2Change change, bool requestIsRejected = false)
        {
            if (IsViewDestroyed)
                return;

            _requestIsRejected = requestIsRejected;
            OrderV2Change = change;
        }

        public override void Prepare(IRfqOrderV2ConfirmationViewModelParams parameter)
        {
            _isInitialized = false;
            TransactionId = parameter.CommonTransactionModel.TransactionId;

            // The pre-increment runs on every Prepare because it is the left operand of the ||.
            // The first call (count 1) stores the model; later calls store it only when its
            // content changed.
            var transactionUpdate = ++CommonTransactionModel.SubmitCount == 1 || parameter.CommonTransactionModel.IsTransactionContentChanged;
            if (transactionUpdate)
                TradeV2DataLocator.CommonTransactionModelRepository.Set(parameter.CommonTransactionModel);

            // Only the first submit clones OrderV2 into the affordability repository; later
            // Prepare calls leave that copy as it is.
            if (CommonTransactionModel.SubmitCount == 1)
                TradeV2DataLocator.AffordabilityV2Repository.OrderV2 = CommonTransactionModel.TransactionData.OrderV2.DeepClone();

            Market = CommonTransactionModel.TransactionData.Market;
            Direction = CommonTransactionModel.TransactionData.OrderV2.Direction;

            InitializePricingThemedEnumMMTProperties();
            InitializeStringMMTProperties();

            OrderSummaryItems = (List<IListItemModel>)_cashEquityOrderSummaryV2Factory.CreateFullViewSummaries(false, true);
            // The partial view is used for an explicit transaction update or for any resubmit
            // (count above 1).
            isPartialViewEnabledTransactionContent = parameter.IsTransactionUpdate || CommonTransactionModel.SubmitCount > 1;

            ExecuteInMainThread(() => MainThreadDispatcher.SafeExecute(() => MarketPenetrationAmountIsMax = false));

            if (transactionUpdate)
                OrderSummaryViewSummary = (IList<IListItemModel>)_cashEquityOrderSummaryV2Factory.CreatePartialViewSummaries();

            // This must come first, because StartAcceptanceTimer reads the _quoteExpirationTime
            // set here.
            SetQuoteExpirationTime();
            StartAcceptanceTimer();

            if (!_isWaitingForQuote)
            {
                OrderSummaryViewSummary = (IList<IListItemModel>)_cashEquityOrderSummaryV2Factory.CreatePartialViewSummaries();
                UpdateOrderSummary();
            }

            // True for any sell currency other than GBP, compared without case, so "gbp" gives
            // false.
            _currencyRepository.IsGbpPerExchangeRate =
                !CommonTransactionModel.CurrencySellIso.Equals(
                    GbpIso,
                    StringComparison.OrdinalIgnoreCase);

            _heartbeatChange = _heartbeatSubscription.LastValue;

            // Set last. Until then ViewResume closes the screen and timer ticks are ignored.
            _isInitialized = true;
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            _isInitialized = false;
            // Clearing the flag first makes any tick that arrives during teardown do nothing.
            _placeOrderCts?.Cancel();

            DisposeAcceptanceTimer();

            base.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// A resume after ViewDestroy, or before Prepare has finished, closes the screen on the
        /// main thread.
        /// </summary>
        public override async void ViewResume()
        {
            if (_isInitialized)
                return;

            await MainThreadDispatcher.ExecuteOnMainThreadAsync(() => CloseCommand.Execute());
        }

        public override void OnAttachEvents()
        {
            base.OnAttachEvents();

            if (_acceptanceTimer != null)
                _acceptanceTimer.Elapsed += AcceptanceTimerOnElapsed;
            else
                ApplicationLogLocator.Instance.NLogLogger.Debug("{0}.OnAttachEvents(): _acceptanceTimer is null", GetType().ToString());

            // Disposing the earlier subscription keeps repeated attaches from stacking callbacks.
            _concurrencyCheckerSubscription?.Dispose();
            _concurrencyCheckerSubscription = _concurrencyChecker.WhenConcurrencyCheckerIsNotBusy(
                                              () =>
                                              {
                                                  // The returned task is not awaited, so this catch
                                                  // handles only exceptions thrown synchronously by
                                                  // the call; on those the view closes with false.
                                                  try
                                                  {
                                                      OrderSummaryValidate().ConfigureAwait(false);
                                                  }
                                                  catch
                                                  {
                                                      ApplicationLogLocator?.ApplicationLog?.Log($"{nameof(OrderSummaryValidate)}\n\n");
                                                      Close(this, false);
                                                  }

                                                  ApplicationLogLocator?.ApplicationLog?.Log($"{nameof(OrderSummaryValidate)}\n\n");
                                              });

            _heartbeatSubscription.ValueChanged += HeartbeatSubscriptionOnValueChanged;
        }

        public override void OnDetachEvents()
        {
            if (_acceptanceTimer != null)
                _acceptanceTimer.Elapsed -= AcceptanceTimerOnElapsed;
            else
                ApplicationLogLocator.Instance.NLogLogger.Debug("{0}.OnDetachEvents(): _acceptanceTimer is null", GetType().ToString());

            _concurrencyCheckerSubscription?.Dispose();

            base.OnDetachEvents();

            _heartbeatSubscription.ValueChanged -= HeartbeatSubscriptionOnValueChanged;
        }

        /// <summary>
        /// The heartbeat is stored even after a rejection, but the countdown maths then stops.
        /// </summary>
        private async void HeartbeatSubscriptionOnValueChanged(object sender, HeartbeatChange e)
        {
            _heartbeatChange = e;

            if (_requestIsRejected)
                return;

            await MainThreadDispatcher.ExecuteOnMainThreadAsync(() =>
                                                                {
                                                                    // Estimated server now = heartbeat time +
                                                                    // _actualTimeDifference. Its lag behind local time,
                                                                    // minus 2 s, is taken off the remaining time: a 5 s
                                                                    // lag removes 3 s, and a 0 s lag adds 2 s.
                                                                    QuoteExpirationTime -= (DateTime.Now - new DateTime(_actualTimeDifference.Ticks + (e.CurrentDate ?? DateTime.UtcNow).Ticks, DateTimeKind.Utc).ToLocalTime()) - TimeSpan.FromSeconds(2); // Exchange latency insurance manouver
                                                                    UpdateTimerAndOrderSummary();

                                                                    // While time remains the countdown continues.
                                                                    // Otherwise the exact span is zeroed, the expiry is
                                                                    // logged and the view closes with false.
                                                                    if (QuoteExpirationTime > TimeSpan.Zero)
                                                                        return;

                                                                    _quoteExpirationTime = TimeSpan.Zero;
                                                                    ExceptionLogger(new QuoteExpiredException(QuoteExpirationTime));
                                                                    Close(this, false);
                                                                });
        }

        private void UpdateLsResponse(OrderV2Change orderV2Change, bool requestIsRejected = false)
        {
            if (orderV2Change.TransactionId != TransactionId)
                return;

            _rfqV2UpdatesResponseHandler.OrderV2LSResponse = orderV2Change;
            _requestIsRejected = requestIsRejected;

            // With no heartbeat, UtcNow stands in for server time. A heartbeat 5 s after the
            // change's timestamp gives a 5 s difference.
            _actualTimeDifference = ((_heartbeatSubscription?.LastValue ?? new HeartbeatChange { CurrentDate = DateTime.UtcNow }).CurrentDate ?? DateTime.UtcNow) -
                                    orderV2Change.LastChangedDateTimeUtc;

            _rfqV2UpdatesResponseHandler.ActualTimeDifference = _actualTimeDifference;

            OnPlaceRfqLsResponse();
        }

        /// <summary>
        /// For a 60-second quote the counter starts at 45 s, so with no heartbeat changes the 15th
        /// tick ends the countdown.
        /// </summary>
        private void AcceptanceTimerOnElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Each tick adds one second to _quoteAcceptanceCriticalTime before the comparison, and
            // the short-circuit means this happens only while initialized. The total spans are
            // compared, so whole minutes in either value count.
            if (!_isInitialized || (_quoteAcceptanceCriticalTime += TimeSpan.FromSeconds(1)) < QuoteExpirationTime)
                return;

            // Stopping before trading keeps later ticks from triggering a second trade.
            DisposeAcceptanceTimer();
            ExceptionLogger(new AcceptanceTimerElapsedException(QuoteExpirationTime, _acceptanceTimer.Interval));

            // A trade is placed only once the quote has arrived; its task is discarded rather than
            // awaited.
            if (!_isWaitingForQuote)
                _ = TradeAgainstQuote();
        }

        /// <summary>
        /// Called from several paths; returns when no timer was ever created.
        /// </summary>
        private void DisposeAcceptanceTimer()
        {
            if (_acceptanceTimer == null)
                return;

            _acceptanceTimer.Stop();
            _acceptanceTimer.Elapsed -= AcceptanceTimerOnElapsed;
        }

        /// <summary>
        /// Any response for this transaction ends the countdown. Only a rejected request sets the
        /// result to false, and only a Rejected status shows the popup.
        /// </summary>
        private async void OnPlaceRfqLsResponse()
        {
            DisposeAcceptanceTimer();
            _isWaitingForQuote = false;

            if (!_requestIsRejected)
                return;

            _rfqV2UpdatesResponseHandler.ResponseResult = false;

            if (_rfqV2UpdatesResponseHandler.OrderV2LSResponse?.StatusId != FenvaRex.Domain.Enums.OrderStatus.Rejected)
                return;

            PopupLocator.ConfimationPopup.SetPopupContent(string.Format(TextSource.GetText(Mobile.Core.Locale.textId.CashEquityMaxParticipationReachedErrorTitleTemplate), Market.Name),
                                     TextSource.GetText(Mobile.Core.Locale.textId.CashEquityMaxParticipationReachedErrorDescription),
                                     TextSource.GetText(Mobile.Core.Locale.textId.CashEquityMaxParticipationReachedButtonLabel));
            PopupLocator.ConfimationPopup.ShowPopup();

            // Keeps the popup on screen for 1600 ms before closing it.
            await Task.Delay(1600);

            // A failure to close the popup is only logged, so the view still closes with true.
            try
            {
                await PopupLocator.ConfimationPopup.ClosePopup();
            }
            catch (Exception ex)
            {
                LogError(ex);
            }

            ExecuteInMainThread(() => Close(this, true));
        }

        private void UpdateTimerAndOrderSummary()
        {
            // Because of the short-circuit, the counter advances only while at least one second
            // remains. The style turns critical below one second or once the counter passes the
            // exact span.
            if (QuoteExpirationTime.TotalSeconds < 1 || (_quoteAcceptanceCriticalTime += TimeSpan.FromSeconds(1)) > _quoteExpirationTime)
                ExecuteInMainThread(() => MainThreadDispatcher.SafeExecute(() => AcceptTimerLabelStyle = LabelStyle.RfqAcceptanceTimerCritical));
            else
                ExecuteInMainThread(() => MainThreadDispatcher.SafeExecute(() => AcceptTimerLabelStyle = LabelStyle.RfqAcceptanceTimer));

            UpdateOrderSummary();
        }

        private void SetQuoteExpirationTime()
        {
            _quoteAcceptanceCriticalTime = TimeSpan.Zero;
            // Seconds from now until the model's ExpectedExpiryTime, negative if that time has
            // already passed.
            _quoteExpirationTime = TimeSpan.FromSeconds((CommonTransactionModel.ExpectedExpiryTime - DateTime.UtcNow).TotalSeconds);

            var quoteExpirationTimeInSeconds = (int)_quoteExpirationTime.TotalSeconds;

            var halfTime = quoteExpirationTimeInSeconds * DefaultCriticalTimeStartFraction;

            // A quote of exactly 60 whole seconds starts the counter at 45 s; otherwise it uses
            // the fraction, so 30 s gives 9 s and 45 s gives 13.5 s.
            _ = quoteExpirationTimeInSeconds == 60
                ? _quoteAcceptanceCriticalTime = TimeSpan.FromSeconds(45)
                : _quoteAcceptanceCriticalTime = TimeSpan.FromSeconds(halfTime);
        }

        private void StartAcceptanceTimer()
        {
            // Without a factory there is no timer, and QuoteExpirationTime is not set either.
            if (_timerWrapperFactory == null)
                return;

            var quoteExpirationTimeInSeconds = (int)_quoteExpirationTime.TotalSeconds;

            // Both branches store the truncated whole seconds, so 29.8 s becomes 29 s.
            _ = quoteExpirationTimeInSeconds == 60
                ? QuoteExpirationTime = TimeSpan.FromSeconds(quoteExpirationTimeInSeconds)
                : QuoteExpirationTime = TimeSpan.FromSeconds(quoteExpirationTimeInSeconds);

            _acceptanceTimer = _timerWrapperFactory.Create(RfqAcceptanceTimerInterval);
            _acceptanceTimer.Start();
        }

        /// <summary>
        /// Shows the exact span from Prepare, not the heartbeat-adjusted QuoteExpirationTime.
        /// </summary>
        private void UpdateOrderSummary()
        {
            ExecuteInMainThread(() => MainThreadDispatcher.SafeExecute(() =>
                                                                           _cashEquityOrderSummaryV2Factory.UpdateTimerInfo(TextSource.GetText(Mobile.Core.Locale.textId.MinuteAbbreviation),
                                                                                                                            TextSource.GetText(Mobile.Core.Locale.textId.SecondAbbreviation),
                                                                                                                            _quoteExpirationTime)));
        }
    }
}
