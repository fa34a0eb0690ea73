using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Messenger.Messages.TradeV2;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// The quote screen's services and its request: opened, it asks the server for a quote on the order (the quote comes
    /// back on the V2 order stream under the order's transaction id and starts the acceptance countdown); its submit trades
    /// against the quote at the quoted price and the screen closes with whether the order was filled.
    /// </summary>
    public partial class RfqOrderV2ConfirmationViewModel
    {
        /// <summary>
        /// How long the server has to answer the quote request.
        /// </summary>
        internal const int QuoteRequestDeadlineInSeconds = 15;

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly ConcurrencyChecker _concurrencyChecker = new ConcurrencyChecker();
        private IDisposable _concurrencyCheckerSubscription;
        private MvxSubscriptionToken _quotedToken;
        private MvxSubscriptionToken _rejectedToken;
        private bool isPartialViewEnabledTransactionContent;

        public RfqOrderV2ConfirmationViewModel(IPlaceRfqOrderV2Action placeRfqOrderAction, ITradeAgainstQuoteV2Action tradeAgainstQuoteAction,
            IFormattedDecimalFactory formattedDecimalFactory, IRfqV2UpdatesResponseHandler rfqV2UpdatesResponseHandler,
            ICashEquityOrderSummaryV2Factory cashEquityOrderSummaryV2Factory, ICurrencyRepository currencyRepository, ITimerWrapperFactory timerWrapperFactory,
            IHeartbeatSubscriptionFactory heartbeatSubscriptionFactory, ITradeConfirmationV2LocalizedService tradeConfirmationLocalizedService = null)
            : base(tradeConfirmationLocalizedService)
        {
            _placeRfqOrderAction = placeRfqOrderAction;
            _tradeAgainstQuoteAction = tradeAgainstQuoteAction;
            _formattedDecimalFactory = formattedDecimalFactory;
            _rfqV2UpdatesResponseHandler = rfqV2UpdatesResponseHandler;
            _cashEquityOrderSummaryV2Factory = cashEquityOrderSummaryV2Factory;
            _currencyRepository = currencyRepository;
            _timerWrapperFactory = timerWrapperFactory;
            _heartbeatSubscription = heartbeatSubscriptionFactory.Create();
        }

        public IMarket Market { get; private set; }

        /// <summary>
        /// Whether the order has reached the most the market lets one client trade.
        /// </summary>
        public bool MarketPenetrationAmountIsMax { get; private set; }

        public List<IListItemModel> OrderSummaryItems { get; private set; }

        public IList<IListItemModel> OrderSummaryViewSummary { get; private set; }

        /// <summary>
        /// The price quoted, once the quote has come.
        /// </summary>
        public IFormattedDecimal Price => _price;

        /// <summary>
        /// The order the screen confirms, as it was opened with it (and its quote, once it has come).
        /// </summary>
        private RfqTransactionModel CommonTransactionModel => NavigationParameter?.CommonTransactionModel;

        private TextSource TextSource => new TextSource(LocalizationProvider);

        /// <summary>
        /// Destroying the view cancels the quote's placement.
        /// </summary>
        private bool IsViewDestroyed => _placeOrderCts?.IsCancellationRequested == true;

        private ScreenLog ApplicationLogLocator { get; } = new ScreenLog();

        private ConfirmationPopupHost PopupLocator => new ConfirmationPopupHost(DialogService);

        /// <summary>
        /// The navigation hands the parameters to the screen here: the common confirmation's part is kept, then the screen
        /// prepares itself with them.
        /// </summary>
        void IMvxViewModel<IRfqOrderV2ConfirmationViewModelParams>.Prepare(IRfqOrderV2ConfirmationViewModelParams parameter)
        {
            base.Prepare(parameter);
            Prepare(parameter);
        }

        protected override Task InitializeViewModel()
        {
            RequestQuote();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Asks for the quote under the order's transaction id; its answer comes as the quote's order update.
        /// </summary>
        private void RequestQuote()
        {
            IsWaitingForQuote = true;
            _placeOrderCts = new CancellationTokenSource();
            // The view's teardown cancels the request and ends the wait for its quote.
            _placeOrderCts.Token.Register(StopListeningToQuotes);
            _quotedToken = Messenger.Subscribe<ViewTradeTicketV2RfqConfirmedMessage>(m => OnQuoteAnswered(m.TransactionId, m.Change, false), MvxReference.Strong);
            _rejectedToken = Messenger.Subscribe<ViewTradeTicketV2RfqRejectedMessage>(m => OnQuoteAnswered(m.TransactionId, m.Change, true), MvxReference.Strong);
            _rfqV2UpdatesResponseHandler.StartListening(TransactionId);
            _placeRfqOrderTask = _placeRfqOrderAction.ExecuteGuarded(new PlaceRfqOrderV2ActionParams(TransactionId, Direction,
                NavigationParameter.Quantity.Value, Market, QuoteRequestDeadlineInSeconds), _placeOrderCts.Token);
            _ = CloseIfNotRequestedAsync();
        }

        /// <summary>
        /// A request the server did not take closes the screen unplaced.
        /// </summary>
        private async Task CloseIfNotRequestedAsync()
        {
            if (await _placeRfqOrderTask == null && !IsViewDestroyed)
            {
                StopListeningToQuotes();
                await Close(this, false);
            }
        }

        /// <summary>
        /// The quote of this screen's order: it is kept with the order, its costs are the order's summary (as a simulated
        /// order's are), and the screen is prepared again with it (its countdown starts); a quote turned down ends the wait.
        /// </summary>
        private void OnQuoteAnswered(Guid? transactionId, OrderV2Change change, bool rejected)
        {
            if (transactionId != TransactionId || change == null)
                return;

            StopListeningToQuotes();
            CommonTransactionModel.Quote = change;
            OnRfqUpdateArrived(change, rejected);
            if (rejected || IsViewDestroyed)
                return;

            (NavigationParameter.OrderSummaryPO as ICashEquityOrderSummaryV2PO)?.UpdateCosts(_cashEquityOrderSummaryV2Factory.Create(
                new CreateCashEquityOrderSummaryV2ActionParameter(change.FxConversionCharge, change.Commission, change.Tax, change.OrderValue, change.TotalValue, Market, change.OrderDirectionId)));
            _price = _formattedDecimalFactory.Create(change.TriggerPrice, null);
            RaisePropertyChanged(nameof(Price));
            Prepare(NavigationParameter);
        }

        private void StopListeningToQuotes()
        {
            _rfqV2UpdatesResponseHandler.StopListening();
            _quotedToken?.Dispose();
            _rejectedToken?.Dispose();
        }

        protected override async Task<bool> ExecuteSubmitCommand()
        {
            ProcessingARequest = true;
            _concurrencyChecker.IsBusy = true;
            try
            {
                return await TradeAgainstQuote();
            }
            finally
            {
                ProcessingARequest = false;
                _concurrencyChecker.IsBusy = false;
            }
        }

        /// <summary>
        /// Fills the order at the quoted price (under a transaction id of its own) and closes the screen with whether it was
        /// filled; with no quote (or one turned down) there is nothing to fill.
        /// </summary>
        private async Task<bool> TradeAgainstQuote()
        {
            var quote = _rfqV2UpdatesResponseHandler.OrderV2LSResponse;
            if (quote?.TriggerPrice == null || _requestIsRejected)
                return false;

            var response = await _tradeAgainstQuoteAction.ExecuteGuarded(new TradeAgainstQuoteV2ActionParams(Guid.NewGuid(), Market, quote.TriggerPrice.Value, quote.OrderId));
            _rfqV2UpdatesResponseHandler.ResponseResult = response != null && response.ExecutionResult == OrderV2ExecutionResult.Success;
            await Close(this, _rfqV2UpdatesResponseHandler.ResponseResult);
            return _rfqV2UpdatesResponseHandler.ResponseResult;
        }

        /// <summary>
        /// A quote whose time has run out can no longer be accepted: the screen closes unplaced.
        /// </summary>
        private async Task OrderSummaryValidate()
        {
            if (!_isWaitingForQuote && _quoteExpirationTime <= TimeSpan.Zero && CommonTransactionModel?.Quote != null)
                await Close(this, false);
        }

        protected override FormattedText GetInfoFormattedText() =>
            TradeConfirmationLocalizedService == null || NavigationParameter == null
                ? null
                : new FormattedText(TradeConfirmationLocalizedService.GetStyledTextsOfResourceText(string.Format(TextSource.GetText(Locale.textId.RfqOrderConfirmationTitle), NavigationParameter.Market?.Name), NavigationParameter).ToArray());

        /// <summary>
        /// The countdown's styles.
        /// </summary>
        private void InitializePricingThemedEnumMMTProperties() => AcceptTimerLabelStyle = LabelStyle.RfqAcceptanceTimer;

        /// <summary>
        /// The screen's title names the market.
        /// </summary>
        private void InitializeStringMMTProperties() => Title = string.Format(TextSource.GetText(Locale.textId.RfqOrderConfirmationTitle), Market?.Name);

        private Task<bool> Close(RfqOrderV2ConfirmationViewModel viewModel, bool placed) =>
            ((IMvxNavigationService)NavigationService).Close<bool>(viewModel, placed);

        private static void LogError(Exception exception) => Logger.Error(exception);

        private static void ExceptionLogger(Exception exception) => Logger.Warn(exception.Message);

        /// <summary>
        /// Runs an action once nothing else (a submit) is in progress on the screen.
        /// </summary>
        private sealed class ConcurrencyChecker
        {
            private readonly List<Action> _waiting = new List<Action>();
            private bool _isBusy;

            public bool IsBusy
            {
                get => _isBusy;
                set
                {
                    _isBusy = value;
                    if (value)
                        return;

                    Action[] ready;
                    lock (_waiting)
                    {
                        ready = _waiting.ToArray();
                        _waiting.Clear();
                    }

                    foreach (var action in ready)
                        action();
                }
            }

            public IDisposable WhenConcurrencyCheckerIsNotBusy(Action action)
            {
                if (!_isBusy)
                {
                    action();
                    return new Unsubscriber(() => { });
                }

                lock (_waiting)
                    _waiting.Add(action);
                return new Unsubscriber(() =>
                {
                    lock (_waiting)
                        _waiting.Remove(action);
                });
            }

            private sealed class Unsubscriber(Action dispose) : IDisposable
            {
                public void Dispose() => dispose();
            }
        }

        /// <summary>
        /// The screen's log.
        /// </summary>
        private sealed class ScreenLog
        {
            public ScreenLog Instance => this;

            public ScreenLog ApplicationLog => this;

            public NLog.Logger NLogLogger => Logger;

            public void Log(string message) => Logger.Info(message);
        }

        /// <summary>
        /// The message the screen shows over itself (the order refused for the market's participation limit), as a
        /// message that goes by itself.
        /// </summary>
        private sealed class ConfirmationPopupHost(IDialogService dialogService)
        {
            private string _text;

            public ConfirmationPopupHost ConfimationPopup => this;

            public void SetPopupContent(string title, string description, string buttonLabel) => _text = $"{title}\n{description}";

            public void ShowPopup() => dialogService?.ShowToast(_text);

            public Task ClosePopup() => Task.CompletedTask;
        }
    }

    /// <summary>
    /// A quote that ran out before it was accepted.
    /// </summary>
    public class QuoteExpiredException(TimeSpan quoteExpirationTime)
        : Exception($"The quote expired ({quoteExpirationTime} left).");

    /// <summary>
    /// The quote's acceptance time ran out.
    /// </summary>
    public class AcceptanceTimerElapsedException(TimeSpan quoteExpirationTime, double interval)
        : Exception($"The quote's acceptance time ran out ({quoteExpirationTime} left, ticking every {interval} ms).");

    /// <summary>
    /// The quote (RFQ) order a confirmation confirms: its transaction id, how often it was submitted, its quote and when that
    /// quote expires (before a quote, when the request's time runs out).
    /// </summary>
    public class RfqTransactionModel
    {
        private OrderV2Change _quote;

        public RfqTransactionModel(IRfqOrderV2ConfirmationViewModelParams parameters)
        {
            TransactionData = new RfqTransactionData(parameters);
            ExpectedExpiryTime = DateTime.UtcNow.AddSeconds(RfqOrderV2ConfirmationViewModel.QuoteRequestDeadlineInSeconds);
        }

        public Guid TransactionId { get; } = Guid.NewGuid();

        public int SubmitCount { get; set; }

        /// <summary>
        /// A quote has come since the transaction was last stored.
        /// </summary>
        public bool IsTransactionContentChanged { get; set; }

        public DateTime ExpectedExpiryTime { get; private set; }

        public RfqTransactionData TransactionData { get; }

        /// <summary>
        /// The rows shown over the quote, last built.
        /// </summary>
        public List<IListItemModel> PartialSummaries { get; set; }

        /// <summary>
        /// The currency the market's price (what is sold for the shares) is in.
        /// </summary>
        public string CurrencySellIso =>
            MvvmCross.Mvx.IoCProvider.Resolve<ICurrencyRepository>().Find(TransactionData.Market.MarketCurrencyId)?.ISO ?? string.Empty;

        /// <summary>
        /// The quote's order update; it expires at its expiry (or its time to live after it was made).
        /// </summary>
        public OrderV2Change Quote
        {
            get => _quote;
            set
            {
                _quote = value;
                IsTransactionContentChanged = true;
                ExpectedExpiryTime = value.ExpiryDateTimeUtc
                    ?? (value.RfqExpiryTime is { } timeToLive ? value.LastChangedDateTimeUtc.Add(timeToLive) : ExpectedExpiryTime);
            }
        }
    }

    public class RfqTransactionData(IRfqOrderV2ConfirmationViewModelParams parameters)
    {
        public IRfqOrderV2ConfirmationViewModelParams Parameters => parameters;

        public IMarket Market => parameters.Market;

        public RfqOrderV2 OrderV2 => new RfqOrderV2(parameters.Direction, parameters.Quantity?.Value ?? 0, parameters.Market);
    }

    /// <summary>
    /// The order asked a quote for: its side, size and market.
    /// </summary>
    public record RfqOrderV2(Direction Direction, decimal Quantity, IMarket Market)
    {
        public RfqOrderV2 DeepClone() => this with { };
    }

    /// <summary>
    /// The quote order being confirmed (the one last stored) and the order whose affordability is checked.
    /// </summary>
    public static class TradeV2DataLocator
    {
        public static CommonTransactionModelRepository CommonTransactionModelRepository { get; } = new CommonTransactionModelRepository();

        public static AffordabilityV2Repository AffordabilityV2Repository { get; } = new AffordabilityV2Repository();
    }

    [ManualIoCRegistration]
    public class CommonTransactionModelRepository
    {
        public RfqTransactionModel Current { get; private set; }

        public void Set(RfqTransactionModel model)
        {
            Current = model;
            model.IsTransactionContentChanged = false;
        }
    }

    [ManualIoCRegistration]
    public class AffordabilityV2Repository
    {
        public RfqOrderV2 OrderV2 { get; set; }
    }

    /// <summary>
    /// What the quote screen reads of its parameters, the summary's rows it builds and the currency flag it sets.
    /// </summary>
    public static class RfqOrderV2ConfirmationExtensions
    {
        private static readonly ConditionalWeakTable<IRfqOrderV2ConfirmationViewModelParams, RfqTransactionModel> Models = new();
        private static readonly ConditionalWeakTable<ICurrencyRepository, StrongBox<bool>> GbpPerExchangeRate = new();

        extension(IRfqOrderV2ConfirmationViewModelParams parameters)
        {
            /// <summary>
            /// The order the parameters open the screen for (one per parameters).
            /// </summary>
            public RfqTransactionModel CommonTransactionModel => Models.GetValue(parameters, p => new RfqTransactionModel(p));

            /// <summary>
            /// The screen is opened again with the order's quote.
            /// </summary>
            public bool IsTransactionUpdate => parameters.CommonTransactionModel.Quote != null;
        }

        extension(ICurrencyRepository currencyRepository)
        {
            /// <summary>
            /// Whether the order's exchange rates are quoted per pound (the market's currency is not the pound).
            /// </summary>
            public bool IsGbpPerExchangeRate
            {
                get => GbpPerExchangeRate.GetValue(currencyRepository, _ => new StrongBox<bool>()).Value;
                set => GbpPerExchangeRate.GetValue(currencyRepository, _ => new StrongBox<bool>()).Value = value;
            }
        }

        extension(ICashEquityOrderSummaryV2Factory factory)
        {
            /// <summary>
            /// The rows of the stored quote order: its market, side, size and quoted price, then its costs (its FX
            /// conversion and commission where asked for and present).
            /// </summary>
            public List<IListItemModel> CreateFullViewSummaries(bool showFxConversion, bool showCommission)
            {
                var transaction = TradeV2DataLocator.CommonTransactionModelRepository.Current;
                var order = transaction.TransactionData.OrderV2;
                var rows = new List<IListItemModel>
                {
                    new ListItemModel("Market", order.Market.Name),
                    new ListItemModel("Direction", order.Direction.ToString()),
                    new ListItemModel("Quantity", transaction.TransactionData.Parameters.Quantity?.FormattedValue),
                    new ListItemModel("Price", transaction.Quote?.TriggerPrice?.ToString())
                };
                if (transaction.TransactionData.Parameters.OrderSummaryPO is ICashEquityOrderSummaryV2PO costs)
                {
                    rows.Add(new ListItemModel("ValueOfShares", costs.ValueOfShares));
                    if (showCommission && costs.IsCommissionAvailable)
                        rows.Add(new ListItemModel("Commission", costs.Commission));
                    if (showFxConversion && costs.IsFxConversionAvailable)
                        rows.Add(new ListItemModel("FxConversion", costs.FxConversion));
                    rows.Add(new ListItemModel("Total", costs.Total));
                }

                return rows;
            }

            /// <summary>
            /// The rows shown over the quote: its size, its price and the time left to accept it.
            /// </summary>
            public List<IListItemModel> CreatePartialViewSummaries()
            {
                var transaction = TradeV2DataLocator.CommonTransactionModelRepository.Current;
                transaction.PartialSummaries = new List<IListItemModel>
                {
                    new ListItemModel("Quantity", transaction.TransactionData.Parameters.Quantity?.FormattedValue),
                    new ListItemModel("Price", transaction.Quote?.TriggerPrice?.ToString()),
                    new ListItemModel("TimeLeft", null)
                };
                return transaction.PartialSummaries;
            }

            /// <summary>
            /// The time left to accept the quote, e.g. "0m 12s".
            /// </summary>
            public void UpdateTimerInfo(string minuteAbbreviation, string secondAbbreviation, TimeSpan timeLeft)
            {
                var timer = TradeV2DataLocator.CommonTransactionModelRepository.Current?.PartialSummaries?.LastOrDefault();
                if (timer != null)
                    timer.Value = $"{(int)timeLeft.TotalMinutes}{minuteAbbreviation} {timeLeft.Seconds}{secondAbbreviation}";
            }
        }
    }

    /// <summary>
    /// One row of the quote's summary.
    /// </summary>
    [ManualIoCRegistration]
    public class ListItemModel(string title, string value) : IListItemModel
    {
        public string Title => LocalizationProviderLocator.LocalizationProvider?[title] ?? title;

        public string Value { get; set; } = value;
    }
}
