/*
 * Runs a trade-entry screen. Prepare builds the place-trade command, and the screen then follows
 * the open-positions pool and the client data, keeping quote, simulation, margin and
 * transaction-option state in line with the current market. The lifecycle order matters:
 * OnAttachEvents subscribes to position updates once. OnDetachEvents drops the quote and market
 * and disposes both pool subscriptions. ViewDestroy with viewFinishing set releases the command,
 * the handlers and the quote action. Knockout-level changes reach the stop/limit options through
 * the position and property-change handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Listeners;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Services.Translations.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.Constants;

namespace FenvaRex.Mobile.Core.ViewModels
{
    public partial class TradeViewModel : TransactionViewModelBase, ITradeViewModel, ICurrencyRatesLoadedListener
    {
        private readonly IPlaceTradeCommandBuilder _placeTradeCommandBuilder;
        private readonly ICancelQuoteWithSnackbarAction _cancelQuoteWithSnackbarAction;
        private readonly ICheckPositionsForNfaUserContextAction _checkPositionsForNfaUserContextAction;
        private readonly ISimulateTradeAction _simulateTradeAction;
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IAutoRolloverTransactionOptionFactory _autoRolloverTransactionOptionFactory;
        private readonly IKnockoutTransactionOptionFactory _knockoutTransactionOptionFactory;
        private readonly IMarginPool _marginPool;
        private readonly IConditionalTranslationKeysProvider _conditionalTranslationKeysProvider;
        private readonly IScheduler _scheduler;

        private IMargin _margin;
        private IMvxCommand _placeTradeCommand;
        private const int SampleValueMs = 200;
        private bool _isQuotingInProgress;
        private QuoteChange _quote;
        private IKnockoutLevelPO _selectedKnockoutLevel;
        /// <summary>
        /// Set at most once while attached; a null value means "not subscribed", which
        /// OnAttachEvents checks so that a repeated attach adds no second subscription.
        /// </summary>
        private IDisposable _marketSubscription;
        /// <summary>
        /// Holds the change feed of the selected associated position; OnConnectionRestored replaces
        /// it and OnDetachEvents disposes it and sets it back to null.
        /// </summary>
        private IDisposable _associatedPositionsSubscription;
        private IAssociatedPositionsPO _associatedPositionsPO;
        private IAutoRolloverSelectableTransactionOption _autoRolloverOption;
        private string _quoteExpirationTime;
        private bool _isRequestSent;
        private QuoteStatus _quoteCurrentStatus;

        /// <summary>
        /// All dependencies but addFundsCommandBuilder and scheduler are asserted non-null;
        /// addFundsCommandBuilder has Build called on it directly. The PropertyChanged handler
        /// added here is removed only in ViewDestroy when the view is finishing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeViewModel(
              IMarginPool marginPool
            , IPlaceTradeCommandBuilder placeTradeCommandBuilder
            , IRunQuoteDataContextResultAction runQuoteDataContextResultAction
            , ICancelQuoteWithSnackbarAction cancelQuoteWithSnackbarAction
            , IAutoRolloverTransactionOptionFactory autoRolloverTransactionOptionFactory
            , ICheckPositionsForNfaUserContextAction checkPositionsForNfaUserContextAction
            , ISimulateTradeAction simulateTradeAction
            , IOpenPositionsPool openPositionsPool
            , IKnockoutTransactionOptionFactory knockoutTransactionOptionFactory
            , IConditionalTranslationKeysProvider conditionalTranslationKeysProvider
            , IAddFundsCommandBuilder addFundsCommandBuilder
            , IScheduler scheduler = null
            )
        {
            LmAssert.ArgumentIsNotNull(placeTradeCommandBuilder, nameof(placeTradeCommandBuilder));
            LmAssert.ArgumentIsNotNull(runQuoteDataContextResultAction, nameof(runQuoteDataContextResultAction));
            LmAssert.ArgumentIsNotNull(cancelQuoteWithSnackbarAction, nameof(cancelQuoteWithSnackbarAction));
            LmAssert.ArgumentIsNotNull(autoRolloverTransactionOptionFactory, nameof(autoRolloverTransactionOptionFactory));
            LmAssert.ArgumentIsNotNull(checkPositionsForNfaUserContextAction, nameof(checkPositionsForNfaUserContextAction));
            LmAssert.ArgumentIsNotNull(simulateTradeAction, nameof(simulateTradeAction));
            LmAssert.ArgumentIsNotNull(openPositionsPool, nameof(openPositionsPool));
            LmAssert.ArgumentIsNotNull(marginPool, nameof(marginPool));
            LmAssert.ArgumentIsNotNull(knockoutTransactionOptionFactory, nameof(knockoutTransactionOptionFactory));
            LmAssert.ArgumentIsNotNull(conditionalTranslationKeysProvider, nameof(conditionalTranslationKeysProvider));

            _marginPool = marginPool;

            _placeTradeCommandBuilder = placeTradeCommandBuilder;
            _cancelQuoteWithSnackbarAction = cancelQuoteWithSnackbarAction;
            _checkPositionsForNfaUserContextAction = checkPositionsForNfaUserContextAction;
            _autoRolloverTransactionOptionFactory = autoRolloverTransactionOptionFactory;
            _simulateTradeAction = simulateTradeAction;
            _openPositionsPool = openPositionsPool;
            _knockoutTransactionOptionFactory = knockoutTransactionOptionFactory;
            _conditionalTranslationKeysProvider = conditionalTranslationKeysProvider;

            // A null scheduler falls back to the shared ThreadPoolScheduler.
            _scheduler = scheduler ?? ThreadPoolScheduler.Instance;

            AddFundsCommand = addFundsCommandBuilder.Build();
            // The command can execute only while CartMessagesInitialized is false; once that is
            // set, CanExecute returns false.
            QuantityErrorTappedCommand = new MvxAsyncCommand(ShowErrorTooltipAsync, () => !CartMessagesInitialized);
            RunQuoteAction = runQuoteDataContextResultAction;

            ClientDataProvider.PropertyChanged += MarginOnPropertyChanged;
        }

        public IMvxAsyncCommand QuantityErrorTappedCommand { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IPosition TransactionResult { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public bool IsNfaUser => ClientDataProvider.IsNfaUser;

        public IAssociatedPositionsPO AssociatedPositionsPO { get => _associatedPositionsPO; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _associatedPositionsPO, value, AssociatedPositionPOOnPropertyChanged); }

        public string AmountLabelText => ConditionalAmountTextLabelHolder.AmountTextLabel;

        public IKnockoutLevelPO SelectedKnockoutLevel { get => _selectedKnockoutLevel; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _selectedKnockoutLevel, value); }

        public IRunQuoteDataContextResultAction RunQuoteAction { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        
        public IMvxCommand PlaceTradeCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _placeTradeCommand; }

        /// <summary>
        /// Both conditions must hold. ResetTransactionOptions sets CartMessagesInitialized to
        /// false, so this stays false until something sets it again. Because the value is computed,
        /// NotifyVolatileProperties raises its change.
        /// </summary>
        public override bool CanTrade => CheckQuantityValidation() && CartMessagesInitialized;

        public override decimal? Quantity { [MethodImpl(MethodImplOptions.NoInlining)] set => base.Quantity = value; }

        public IAutoRolloverSelectableTransactionOption AutoRolloverOption { get => _autoRolloverOption; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _autoRolloverOption, value); }

        public IKnockoutTransactionOption KnockoutTransactionOption { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }

        public ITransactionResultBase AssociatedStopLimitHolder { [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _associatedStopLimitHolder, value); }

        public string QuoteExpirationTime { get => _quoteExpirationTime; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _quoteExpirationTime, value); }
        
        public bool IsQuotingInProgress { get => _isQuotingInProgress; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _isQuotingInProgress, value); }

        public bool IsRequestSent { get => _isRequestSent; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _isRequestSent, value); }

        public QuoteStatus QuoteCurrentStatus { get => _quoteCurrentStatus; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _quoteCurrentStatus, value); }

        public QuoteChange Quote { get => _quote; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _quote, value); }

        /// <summary>
        /// Follows PlaceTradeCommand, which is null before Prepare and after ViewDestroy(true).
        /// </summary>
        public override IMvxCommand PlaceTransactionCommand => PlaceTradeCommand;

        /// <summary>
        /// Needs a simulation whose SignalStatus is None; with no simulation, the result is false.
        /// </summary>
        public override bool IsSimulationVisible => SimulationHolder != null && SimulationHolder.SignalStatus == SignalStatus.None;

        protected override bool IsTransactionFromSignal => false;

        protected override bool ShouldFillDetailsFromSignal => false;

        /// <summary>
        /// Computed on every read from the instrument, the CFD prefix flag and the direction.
        /// Prepare raises its change once base.Prepare has run.
        /// </summary>
        private bool IsKnockoutMarket => ClientDataProvider.IsKnockoutMarket(InstrumentId, HasCfdPrefix, Direction);

        private bool IsDMAUser => ClientDataProvider.IsDMAUser;
        
        /// <summary>
        /// Precondition: quoting is in progress and Quote is non-null, since its QuoteId is read.
        /// The cancellation has to run before Quote is cleared, or the id would be lost. The market
        /// and the simulation are then reset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelQuote()
        {
            LmAssert.IsTrue(IsQuotingInProgress, "Quote should be being generated");

            _cancelQuoteWithSnackbarAction.Run(Quote.QuoteId);
            SetMarket(null);
            Quote = null;

            ResetSimulation();
        }

        /// <summary>
        /// Resubscribes only when an associated position is selected. The old subscription is
        /// disposed first so that only one feed writes into the PO. Each change overwrites the open
        /// price, bid, offer and quantity amount of whatever position is selected when it arrives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnConnectionRestored()
        {
            if (_associatedPositionsPO != null && _associatedPositionsPO.SelectedPosition != null)
            {
                if(_associatedPositionsSubscription!=null)
                _associatedPositionsSubscription.Dispose();
                _associatedPositionsSubscription = _openPositionsPool.ListenChanges(_associatedPositionsPO.SelectedPosition).Subscribe(priceChange =>
                {
                    AssociatedPositionsPO.SelectedPosition.OpenPrice = new AmountPO(priceChange.NewValue);
                    AssociatedPositionsPO.SelectedPosition.MarketPrice.Bid = priceChange.Bid;
                    AssociatedPositionsPO.SelectedPosition.MarketPrice.Offer = priceChange.Offer;
                    AssociatedPositionsPO.SelectedPosition.Quantity.Amount = priceChange.Amount;
                });
            }
        }

        /// <summary>
        /// The null check guards only Quote; CancelQuote still asserts IsQuotingInProgress.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelQuoteWithSnackbar()
        {
            if (Quote != null)
            {
                CancelQuote();
            }
        }

        /// <summary>
        /// The command is created before base.Prepare runs, so PlaceTradeCommand is already set
        /// during it. The two computed flags get change notifications afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Prepare(ITradeOrderPrepareParams parameter)
        {
            _placeTradeCommand = _placeTradeCommandBuilder.CreateCommand(this);
            base.Prepare(parameter);

            RaisePropertyChanged(nameof(IsKnockoutMarket));
            RaisePropertyChanged(nameof(IsDMAUser));
        }

        /// <summary>
        /// The null check makes repeated attach calls no-ops, and a call after a detach subscribes
        /// again. Every position update event, whatever its payload, leads to
        /// UpdateQuoteIfQuotingInProgress.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnAttachEvents()
        {
            base.OnAttachEvents();

            if (_marketSubscription == null)
            {
                _marketSubscription = _openPositionsPool.UpdatedPositionEvents.Subscribe(x =>
                {
                    UpdateQuoteIfQuotingInProgress();
                });
            }
        }

        /// <summary>
        /// Clears Quote and the market directly, with no cancellation request, unlike CancelQuote.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDetachEvents()
        {
            base.OnDetachEvents();

            Quote = null;
            SetMarket(null);

            if (_marketSubscription != null)
            {
                _marketSubscription.Dispose();
                _marketSubscription = null;
            }

            if (_associatedPositionsSubscription != null)
            {
                _associatedPositionsSubscription.Dispose();
                _associatedPositionsSubscription = null;
            }
        }

        /// <summary>
        /// When viewFinishing is false, only the base runs, so the command, the handlers and the
        /// currency-rate listener stay live.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            if (viewFinishing)
            {
                // The null-conditional skips removal when the pool is null; otherwise the handler
                // is removed whether or not AttachEventsForAssociatedQuantity added it.
                _openPositionsPool?.OnPositionsUpdated.Remove(OpenPositionsPoolOnPositionsUpdated);

                (_placeTradeCommand as IDisposable)?.Dispose();
                _placeTradeCommand = null;

                ClientDataProvider.PropertyChanged -= MarginOnPropertyChanged;

                _cancelQuoteWithSnackbarAction.Dispose();
                RunQuoteAction.Release();

                UnsubscribeFromCurrencyRatesUpdates(this);
            }
        }

        /// <summary>
        /// Both properties are computed and have no setter to raise their change, so it is raised
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void NotifyVolatileProperties()
        {
            RaisePropertyChanged(() => AmountLabelText);
            RaisePropertyChanged(() => CanTrade);
        }

        /// <summary>
        /// Rebuilds both option factories, then pushes the current _market into every stop-loss
        /// percent option.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetTradeOptionsMarket()
        {
            _knockoutTransactionOptionFactory.Rebuild();
            _autoRolloverTransactionOptionFactory.Rebuild();
            foreach (var option in SlPercentOption.AllOptions)
            {
                option.SetMarket(_market);
            }
        }

        /// <summary>
        /// Empty on purpose: the options take the direction and quantity (the base's), and nothing
        /// more follows a change of direction on this screen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDirectionUpdated() { }

        /// <summary>
        /// The order matters: old selections are cleared first, then the options are rebuilt for
        /// Market. DistancePipsOption gets null when there is no knockout option. Cart messages are
        /// marked uninitialized. The margin check runs when the screen is expanded, or when a
        /// simulation exists that is neither loaded nor loading. For example, with IsExpanded false
        /// and SimulationLoading true, it is skipped; with both loading flags false, it runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ResetTransactionOptions()
        {
            ClearTransactionOptions();
            _autoRolloverTransactionOptionFactory.CreateFromOptions(Market);

            KnockoutTransactionOption = _knockoutTransactionOptionFactory.CreateFromOptions(Market, Direction, Quantity);
            DistancePipsOption.Value = KnockoutTransactionOption?.InitialSliderStep;

            CartMessagesInitialized = false;
            if (IsExpanded || (SimulationHolder != null && !(SimulationLoaded || SimulationLoading)))
            {
                CheckMarginLimit();
            }
        }

        /// <summary>
        /// Seeds AvailableToTrade from the current funds; later changes arrive through
        /// MarginOnPropertyChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeAdditionalTransactionOptions()
        {
            SetAvailableToTrade(ClientDataProvider.TradeableFunds);
            // A knockout market's screen trades at the knockout level picked on its option.
            KnockoutTransactionOption = _knockoutTransactionOptionFactory.CreateFromOptions(Market, Direction, Quantity);
        }

        /// <summary>
        /// The holder is always stored, but its values reach the view model only when RequoteResult
        /// is None.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSimulationValues(ITradeSimulation simulation)
        {
            SimulationHolder = simulation;
            if (simulation.RequoteResult == RequoteResult.None)
            {
                ApplySimulationPropertiesToViewModel(simulation);
            }
        }

        /// <summary>
        /// Acts once. It re-runs the simulation, without awaiting it, only when the existing
        /// simulation lacks some rates, and then unsubscribes either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ICurrencyRatesLoadedListener.OnCurrencyRatesLoaded()
        {
            if ((SimulationHolder != null) && !SimulationHolder.HasAllRates)
            {
                _ = SimulateTradeAsync();
            }
            UnsubscribeFromCurrencyRatesUpdates(this);
        }

        /// <summary>
        /// The old auto-rollover option is told of a direction change and has its selection cleared
        /// before being dropped. The knockout option is kept with its selection cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearTransactionOptions()
        {
            _autoRolloverOption?.NotifyDirectionChange();

            if (AutoRolloverOption != null)
            {
                AutoRolloverOption.SelectedOption = null;
                AutoRolloverOption = null;
            }

            if (KnockoutTransactionOption != null)
            {
                KnockoutTransactionOption.SelectedOption = null;
            }
        }

        /// <summary>
        /// A TradeableFunds change updates the available amount and re-checks the margin; an
        /// AccountInfo change only re-checks the margin. Other properties are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarginOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ClientDataProvider.TradeableFunds))
            {
                SetAvailableToTrade(ClientDataProvider.TradeableFunds);
            }
            if (e.PropertyName == nameof(ClientDataProvider.TradeableFunds) || e.PropertyName == nameof(ClientDataProvider.AccountInfo))
            {
                CheckMarginLimit();
            }
        }

        /// <summary>
        /// Skipped while the knockout level is being refreshed; otherwise SelectedKnockoutLevel
        /// must be set, since its level is read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssociatedPositionPOOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!IsRefreshingKnockoutLevel)
            {
                UpdateKnockoutLevelOnStopLimitOptions(SelectedKnockoutLevel.KnockoutLevel.Value);
            }
        }

        /// <summary>
        /// Pairs with DetachEventsForAssociatedQuantity, which removes the same handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AttachEventsForAssociatedQuantity()
        {
            _openPositionsPool.OnPositionsUpdated.Add(OpenPositionsPoolOnPositionsUpdated);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DetachEventsForAssociatedQuantity()
        {
            _openPositionsPool.OnPositionsUpdated.Remove(OpenPositionsPoolOnPositionsUpdated);
        }

        /// <summary>
        /// The foreach casts each element to ILimitOrderOption, so an element that does not
        /// implement it throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateKnockoutLevelOnStopLimitOptions(decimal? knockoutLevel)
        {
            foreach (ILimitOrderOption option in IfDoneStopLimitOption.AllOptions)
            {
                option.SetKnockoutLevel(knockoutLevel);
            }
        }

        /// <summary>
        /// Any positions update re-pushes the selected knockout level; SelectedKnockoutLevel must
        /// be set when this runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenPositionsPoolOnPositionsUpdated(object sender, EventArgs e)
        {
            UpdateKnockoutLevelOnStopLimitOptions(SelectedKnockoutLevel.KnockoutLevel.Value);
        }

        /// <summary>
        /// Null funds become zero in the current currency: null gives AmountPO(0, Currency).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetAvailableToTrade(decimal? tradeableFunds)
        {
            AvailableToTrade = new AmountPO(tradeableFunds ?? 0, Currency);
        }
    }
}
