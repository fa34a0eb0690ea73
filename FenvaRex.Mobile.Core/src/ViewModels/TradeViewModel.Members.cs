using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Validators.Transaction;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Listeners;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;
using FluentValidation.Results;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// The members of the trade screen that TradeViewModel.cs calls and does not hold: its simulation,
    /// the account data it shows, its quantity validation, the quote it waits for and its stop/limit
    /// option groups.
    /// </summary>
    public partial class TradeViewModel
    {
        /// <summary>
        /// The NFA check reads the entered quantity and marks what it finds on the screen.
        /// </summary>
        public decimal? SelectedQuantity => Quantity;

        public bool HasFixedQuantity { get; set; }

        public bool IsMarketOrder { get; set; }

        public bool DirectionPutOnHold { get; set; }

        private const string ValueWhenSimulationFails = "-";

        private bool _executionCompleted;
        private string _tradeErrorText;
        private ITransactionResultBase _associatedStopLimitHolder;
        private IMarket _market;
        private TradeClientDataProvider _clientDataProvider;
        private AmountPO _availableToTrade;
        private bool _simulationLoading;

        public override IList<ValidationFailure> Errors => Validate();

        public IMvxAsyncCommand AddFundsCommand { get; private set; }

        /// <summary>
        /// Set by the quote action when its run ended.
        /// </summary>
        public bool ExecutionCompleted { set => SetProperty(ref _executionCompleted, value); }

        /// <summary>
        /// The error under the trade button, or the quote's countdown.
        /// </summary>
        public string TradeErrorText { get => _tradeErrorText; set => SetProperty(ref _tradeErrorText, value); }

        /// <summary>
        /// The last simulation of the trade; null until one came.
        /// </summary>
        public ITradeSimulation SimulationHolder { get; private set; }

        public AmountPO AvailableToTrade { get => _availableToTrade; private set => SetProperty(ref _availableToTrade, value); }

        /// <summary>
        /// The account's messages (margin) were checked for the current values: the trade can be placed.
        /// </summary>
        public bool CartMessagesInitialized { get; private set; }

        /// <summary>
        /// The ticket's details are shown.
        /// </summary>
        public bool IsExpanded { get; set; }

        public decimal? StakeValue => Quantity;

        public bool HasLastUpdateException { get; set; }

        public IClientAccountViewModel ClientAccountViewModel => ClientDataProvider;

        public TransactionOptionGroup<IMarketOption> SlPercentOption { get; } = new TransactionOptionGroup<IMarketOption>(() => Enumerable.Empty<IMarketOption>());

        public TransactionOptionGroup<object> IfDoneStopLimitOption => new TransactionOptionGroup<object>(() => new object[] { StopLossOption, TakeProfitOption }.Where(o => o is ILimitOrderOption));

        public DistanceOption DistancePipsOption { get; } = new DistanceOption();

        private TradeClientDataProvider ClientDataProvider => _clientDataProvider ??= new TradeClientDataProvider(this, _marginPool, () => UserRepository);

        private ConditionalAmountTextLabelHolder ConditionalAmountTextLabelHolder => new ConditionalAmountTextLabelHolder(LocalizationProvider, Market, Quantity);

        private int InstrumentId => Market.Id;

        private bool HasCfdPrefix => Market.Name?.StartsWith("CFD", StringComparison.OrdinalIgnoreCase) == true;

        private bool SimulationLoaded => SimulationHolder != null && IsUpToDate;

        private bool SimulationLoading => _simulationLoading;

        private bool IsUpToDate { get; set; }

        private bool IsRefreshingKnockoutLevel { get; set; }

        private ICurrency Currency => ClientDataProvider.Currency;

        /// <summary>
        /// The quote came: the ticket stops loading.
        /// </summary>
        public void StopLoading() => IsRequestSent = false;

        /// <summary>
        /// Simulates the trade on the server and shows the margin it needs.
        /// </summary>
        public override async Task<bool> TryTriggerSimulation()
        {
            if (MarketPO == null || !Quantity.HasValue)
                return false;

            await SimulateTradeAsync();
            return true;
        }

        protected override IStopLossSelectableTransactionOption CreateStopLossOption() =>
            StopLossTransactionOptionFactory.Create(TransactionMode.Create, Market);

        protected override ITakeProfitSelectableTransactionOption CreateTakeProfitOption() =>
            TakeProfitTransactionOptionFactory.Create(TransactionMode.Create, Market);

        /// <summary>
        /// Runs the simulation of the values shown; a simulation of values changed meanwhile is dropped.
        /// </summary>
        private async Task SimulateTradeAsync()
        {
            var (market, direction, quantity) = (Market, Direction, Quantity);
            _simulationLoading = true;
            try
            {
                var simulation = await _simulateTradeAction.ExecuteGuarded(new TradeSimulationParams(market, direction, quantity));
                if ((market, direction, quantity) != (Market, Direction, Quantity))
                    return;

                if (simulation == null)
                {
                    SimulationHolder = null;
                    SetSimulationPlaceholders();
                }
                else
                {
                    SetSimulationValues(simulation);
                }
                IsUpToDate = true;
                CheckMarginLimit();
            }
            finally
            {
                _simulationLoading = false;
            }
        }

        /// <summary>
        /// Shows the simulation's margin and pip value.
        /// </summary>
        private void ApplySimulationPropertiesToViewModel(ITradeSimulation simulation)
        {
            SetSimulationValues(simulation.MarginRequired, simulation.PipPoint.IsEmpty ? ValueWhenSimulationFails : simulation.PipPoint.FormattedWithCurrency, simulation.AdjustValue);
            RaisePropertyChanged(nameof(RequiredMargin));
            RaisePropertyChanged(nameof(MarginRequiredFormatted));
            RaisePropertyChanged(nameof(IsSimulationVisible));
        }

        /// <summary>
        /// The simulation shown is dropped (the quote it was for is gone).
        /// </summary>
        private void ResetSimulation()
        {
            SimulationHolder = null;
            IsUpToDate = false;
            SetSimulationPlaceholders();
            RaisePropertyChanged(nameof(IsSimulationVisible));
        }

        /// <summary>
        /// The account's messages are checked for the current values: whether the account covers the
        /// margin the simulation asks for.
        /// </summary>
        private void CheckMarginLimit()
        {
            CartMessagesInitialized = true;
            TradeErrorText = SimulationHolder != null && !SimulationHolder.IsSuccessful ? LocalizationProvider["TradeErrorInsufficientFunds"] : null;
            NotifyVolatileProperties();
        }

        /// <summary>
        /// A quantity within the market's bounds.
        /// </summary>
        private bool CheckQuantityValidation() => Errors.All(e => e.PropertyName != nameof(Quantity));

        private IList<ValidationFailure> Validate()
        {
            if (MarketPO == null)
                return new List<ValidationFailure>();

            var validator = new InlineValidator<TradeViewModel>();
            validator.RuleFor(trade => trade.Quantity).SetValidator(new QuantityValidator<TradeViewModel>(this,
                () => LocalizationProvider["QuantityErrorTooLow"], () => LocalizationProvider["QuantityErrorTooHigh"]));
            return validator.Validate(this).Errors;
        }

        private Task ShowErrorTooltipAsync()
        {
            var error = Errors.FirstOrDefault()?.ErrorMessage;
            if (error != null)
                NavigationService.ShowSnack(error);
            return Task.CompletedTask;
        }

        /// <summary>
        /// A change of the positions while a quote runs moves the quote's market on.
        /// </summary>
        private void UpdateQuoteIfQuotingInProgress()
        {
            if (IsQuotingInProgress && Quote != null)
                SetMarket(Market);
        }

        /// <summary>
        /// The market the running quote is for.
        /// </summary>
        private void SetMarket(IMarket market) => _market = market;

        private static void UnsubscribeFromCurrencyRatesUpdates(ICurrencyRatesLoadedListener listener) =>
            CurrencyRatesLoadedListeners.Remove(listener);

        /// <summary>
        /// Sets a property whose presentation object the screen follows: the handler moves from the old
        /// object to the new one.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, PropertyChangedEventHandler onChanged, [CallerMemberName] string propertyName = null)
            where T : class, INotifyPropertyChanged
        {
            var old = storage;
            if (!SetProperty(ref storage, value, propertyName))
                return false;

            if (old != null)
                old.PropertyChanged -= onChanged;
            if (value != null)
                value.PropertyChanged += onChanged;
            return true;
        }
    }
}
