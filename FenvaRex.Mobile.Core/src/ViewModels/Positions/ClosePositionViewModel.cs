/*
 * Backs a close-position screen by exposing the fields of a close-position presentation object as
 * bindable properties. Each setter writes through to that object and raises a change only when the
 * value differs. Prepare fills the presentation objects from navigation parameters, and ViewResume
 * and OnConnectionRestored may then run the close command depending on market and busy state.
 * Connection loss, a new quantity and any change announced by a market selection object cancel the
 * current quote. The positions aggregate is watched, and the screen goes back once it finishes
 * loading with no positions while opened from a position card.
 */
using System.ComponentModel;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using MvvmCross.Commands;
using PositionState = FenvaRex.Mobile.Core.Usecases.Interfaces.PositionState;
using SOLRIRO.Shared.Abstractions.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using SOLRIRO.Shared.Abstractions.Providers;

namespace FenvaRex.Mobile.Core.ViewModels.Positions
{
    public partial class ClosePositionViewModel : ChartContainerViewModelBase<IClosePositionsPrepareParams>, IClosePositionViewModel
    {
        /// <summary>
        /// Used here only to refresh the offer deal tolerance, which happens on every ViewResume.
        /// </summary>
        private readonly IClosePAMPositionCommand _closePamPositionCommand;
        /// <summary>
        /// Backing store for almost every bindable property below. Values are not copied into this
        /// class, so a write made directly on this object (as Prepare does) raises no change
        /// notification here.
        /// </summary>
        private readonly IClosePositionPO _closePositionPO;
        /// <summary>
        /// Receives the list of positions to close in Prepare; no other code here reads it.
        /// </summary>
        private readonly IClosePositionsPO _closePositionsPO;

        /// <summary>
        /// Kept in a local field rather than in the presentation object, so the setter can move the
        /// OnPropertyChanging subscription between instances.
        /// </summary>
        private IMarketDirectionSelectionPO _marketDirectionSelection;
        private KnockoutUpDownMarketSelectionPO _knockoutUpDownMarketSelection;

        /// <summary>
        /// Run on resume and on reconnect through a null-conditional call, so nothing happens while
        /// it is unassigned.
        /// </summary>
        public IMvxCommand ClosePositionCommand { get; private set; }
        public IClosePositionCommandBuilder ClosePositionCommandBuilder { private get; set; }

        /// <summary>
        /// MarketOnPropertyChanged fills this only when it is null or empty, so an earlier message
        /// is kept.
        /// </summary>
        public string Error
        {
            get => _closePositionPO.Error;
            set
            {
                if (_closePositionPO.Error == value)
                {
                    return;
                }

                _closePositionPO.Error = value;
                RaisePropertyChanged(nameof(Error));
            }
        }

        /// <summary>
        /// The old instance is unsubscribed before the new one is subscribed, so a replaced
        /// selection can no longer cancel quotes. Null is accepted on either side.
        /// </summary>
        public IMarketDirectionSelectionPO MarketDirectionSelection
        {
            get => _marketDirectionSelection;
            set
            {
                if (MarketDirectionSelection == value)
                {
                    return;
                }

                if (_marketDirectionSelection != null)
                {
                    _marketDirectionSelection.OnPropertyChanging -= MarketOnPropertyChanged;
                }

                _marketDirectionSelection = value;

                if (_marketDirectionSelection != null)
                {
                    _marketDirectionSelection.OnPropertyChanging += MarketOnPropertyChanged;
                }
                RaisePropertyChanged(nameof(MarketDirectionSelection));
            }
        }

        public string QuoteExpirationTime
        {
            get => _closePositionPO.QuoteExpirationTime;
            set
            {
                if (QuoteExpirationTime == value)
                {
                    return;
                }

                _closePositionPO.QuoteExpirationTime = value;
                RaisePropertyChanged(nameof(QuoteExpirationTime));
            }
        }

        public bool IsRequestSent
        {
            get => _closePositionPO.IsRequestSent;
            set
            {
                if (IsRequestSent == value)
                {
                    return;
                }

                _closePositionPO.IsRequestSent = value;
                RaisePropertyChanged(nameof(IsRequestSent));
            }
        }

        public QuoteChange Quote
        {
            get => _closePositionPO.Quote;
            set
            {
                if(Quote == value)
                {
                    return;
                }

                _closePositionPO.Quote = value;
                RaisePropertyChanged(nameof(Quote));
            }
        }

        public bool IsQuotingInProgress
        {
            get => _closePositionPO.IsQuotingInProgress;
            set
            {
                if(IsQuotingInProgress == value)
                {
                    return;
                }

                _closePositionPO.IsQuotingInProgress = value;  
                RaisePropertyChanged(nameof(IsQuotingInProgress));
            }
        }

        public QuoteStatus QuoteCurrentStatus
        {
            get => _closePositionPO.QuoteStatus;
            set
            {
                if(QuoteCurrentStatus ==  value)
                {
                    return;
                }

                _closePositionPO.QuoteStatus = value;
                RaisePropertyChanged(nameof(QuoteCurrentStatus));
            }
        }

        /// <summary>
        /// The getter reads the presentation object, so the unsubscribe check must run before the
        /// write and the subscribe check after it. Swapping these steps would detach from or attach
        /// to the wrong aggregate.
        /// </summary>
        public IPositionsAggregate PositionsAggregate
        {
            get => _closePositionPO.PositionsAggregate;
            set
            {
                if(PositionsAggregate == value)
                {
                    return;
                }

                if(PositionsAggregate != null)
                {
                    PositionsAggregate.PropertyChanged -= PositionsAggregateOnPropertyChanged;
                }

                _closePositionPO.PositionsAggregate = value;

                if (PositionsAggregate != null)
                { 
                    PositionsAggregate.PropertyChanged += PositionsAggregateOnPropertyChanged;
                }
                RaisePropertyChanged(nameof(PositionsAggregate));
            }
        }

        /// <summary>
        /// Nullable, so writing null twice is a no-op, but changing from a value to null still
        /// cancels the quote.
        /// </summary>
        public decimal? QuantityToClose
        {
            get => _closePositionPO.Quantity;
            set
            {
                if (QuantityToClose == value)
                {
                    return;
                }

                _closePositionPO.Quantity = value;
                RaisePropertyChanged(nameof(QuantityToClose));
                // A quote asked for another quantity is not the one to close against.
                CancelQuote();
            }
        }

        public FormattedText TradeInfoFormatted
        {
            get => _closePositionPO.TradeInfoFormatted;
            set
            {
                if(TradeInfoFormatted == value)
                {
                    return;
                }

                _closePositionPO.TradeInfoFormatted = value;
                RaisePropertyChanged(nameof(TradeInfoFormatted));
            }
        }

        public ITradeErrorPO TradeError
        {
            get => _closePositionPO.TradeError;
            set
            {
                if(TradeError == value)
                {
                    return;
                }

                _closePositionPO.TradeError = value;
                RaisePropertyChanged(nameof(TradeError));
            }
        }

        public KnockoutUpDownMarketSelectionPO KnockoutUpDownMarketSelection
        {
            get => _knockoutUpDownMarketSelection;
            set
            {
                if(KnockoutUpDownMarketSelection == value)
                {
                    return;
                }

                // This setter raises no property change. The handler is also attached in
                // OnAttachEvents and detached in OnDetachEvents; OnAttachEvents removes any
                // existing subscription first, so the handler is attached only once.
                if (_knockoutUpDownMarketSelection != null )
                {
                    _knockoutUpDownMarketSelection.OnPropertyChanging -= MarketOnPropertyChanged;
                }

                _knockoutUpDownMarketSelection = value;

                if (_knockoutUpDownMarketSelection != null )
                { 
                    _knockoutUpDownMarketSelection.OnPropertyChanging += MarketOnPropertyChanged;
                }
            }
        }

        public string PriceAdjustedHintMessage
        {
            get => _closePositionPO.PriceAdjustedHintMessage;
            set
            {
                if (PriceAdjustedHintMessage == value)
                {
                    return;
                }

                _closePositionPO.PriceAdjustedHintMessage = value;
                RaisePropertyChanged(nameof(PriceAdjustedHintMessage));
            }
        }

        public string KnockoutHintMessage
        {
            get => _closePositionPO.KnockoutHintMessage;
            set
            {
                if (KnockoutHintMessage == value)
                {
                    return;
                }

                _closePositionPO.KnockoutHintMessage = value;
                RaisePropertyChanged(nameof(KnockoutHintMessage));
            }
        }

        /// <summary>
        /// Prepare sets Direction on the presentation object directly, so that assignment raises no
        /// change event from this property.
        /// </summary>
        public Direction Direction
        {
            get => _closePositionPO.Direction;
            set
            {
                if (Direction == value)
                {
                    return;
                }

                _closePositionPO.Direction = value;
                RaisePropertyChanged(nameof(Direction));
            }
        }


        /// <summary>
        /// Uses the same cancel variant as a quantity change, the one that passes true.
        /// </summary>
        public override void OnConnectionLost() 
        {
            CancelQuote();
        }

        /// <summary>
        /// All three conditions must hold: the Busy flag is set on CoroutineHandler, the market is
        /// open, and the whole position is selected. For example, a partial close that was busy at
        /// the disconnect is not re-run.
        /// </summary>
        public override void OnConnectionRestored()
        {
            if (CoroutineHandler.HasFlags(Coroutines.Busy)
                && _closePositionPO.Position.Market.IsOpenForTrading
                && _closePositionPO.IsEntirePositionSelected)
            {
                ClosePositionCommand?.Execute();
            }
        }

        /// <summary>
        /// Differs from CancelQuoteWithSnackbar only in passing true instead of false.
        /// </summary>
        public void CancelQuote()
        {
            _closePositionPO.CancelQuote(true);
        }

        public void CancelFailedTransaction()
        {
            _closePositionPO.CancelFailedTransaction();
        }

        /// <summary>
        /// Cancels only when a quote exists, its Id is non-zero, and it is not the last evaluated
        /// one. Example: Quote.Id 42 and MostRecentEvaluatedQuoteId 41 cancels; Id 42 against 42
        /// keeps it; Id 0 is never cancelled here.
        /// </summary>
        public void CancelQuoteIfNecessary()
        {
            if( _closePositionPO.Quote != null 
                && _closePositionPO.Quote.Id != 0 
                && _closePositionPO.Quote.Id != _closePositionPO.MostRecentEvaluatedQuoteId)
            {
                CancelQuote();
            }
        }        

        /// <summary>
        /// Shifts bid and offer by the same amount, so the spread is unchanged. Example: bid 100.5,
        /// offer 101.0, adjust -0.5 gives 100.0 and 100.5. Requires Position and its Market to be
        /// set.
        /// </summary>
        private void SetSimulationValues(decimal adjustValue) 
        {
            SetSimulationValuesNotification.NotifyReceived(_closePositionPO.Position.Market.BidValue + adjustValue, _closePositionPO.Position.Market.OfferValue + adjustValue);
        }

        /// <summary>
        /// Used by MarketOnPropertyChanged whenever a market selection announces a change.
        /// </summary>
        public void CancelQuoteWithSnackbar()
        {
            _closePositionPO.CancelQuote(false);
        }

        /// <summary>
        /// C# events accept the same handler more than once. Removing before adding keeps exactly
        /// one subscription even when the setter has already attached it.
        /// </summary>
        public override void OnAttachEvents()
        {
            base.OnAttachEvents();

            if(_knockoutUpDownMarketSelection != null)
            {
                _knockoutUpDownMarketSelection.OnPropertyChanging -= MarketOnPropertyChanged;
                _knockoutUpDownMarketSelection.OnPropertyChanging += MarketOnPropertyChanged;
            }
        }

        /// <summary>
        /// Only the knockout selection is detached here; the knockout setter attaches again
        /// whenever the instance is replaced.
        /// </summary>
        public override void OnDetachEvents()
        {
            base.OnDetachEvents();

            if(_knockoutUpDownMarketSelection != null)
            {
                _knockoutUpDownMarketSelection.OnPropertyChanging -= MarketOnPropertyChanged;
            }
        }

        /// <summary>
        /// When no quote is in progress, an open market runs the close command and a closed market
        /// subscribes to the position's quote instead. The tolerance refresh runs in every case.
        /// Position.Market is read, so Prepare must have set Position beforehand.
        /// </summary>
        public override void ViewResume()
        {
            base.ViewResume();

            if (!IsQuotingInProgress)
            {
                if (_closePositionPO.Position.Market.IsOpenForTrading)
                {
                    ClosePositionCommand?.Execute();
                }
                else
                {
                    PAMPositionsSubscriptionManager.SubscribePositionQuote(_closePositionPO.Position);
                }
            }            

            _closePamPositionCommand.UpdateOfferDealTolerance();
        }

        /// <summary>
        /// A null parameter leaves the presentation objects untouched.
        /// </summary>
        public override void Prepare(IClosePositionsPrepareParams parameter)
        {
            if(parameter == null)
            {
                return;
            }

            // Position must be assigned before the market-open check below, which reads
            // Position.Market.
            _closePositionsPO.ClosePositionsList = parameter.ClosePositions;
            _closePositionPO.Position = parameter.PositionPO;
            _closePositionPO.NetPosition = parameter.NetPosition;
            _closePositionPO.IsEntirePositionSelected = parameter.IsEntirePositionSelected;
            // Whether the market is open is captured once here. The Direction from the parameters
            // is applied only when the market is closed; otherwise the presentation object keeps
            // its own Direction.
            _closePositionPO.IsMarketOpenDuringPeriodOfClosingDate = _closePositionPO.Position.Market.IsOpenForTrading;
            if (!_closePositionPO.IsMarketOpenDuringPeriodOfClosingDate)
            {
                _closePositionPO.Direction = parameter.Direction;
            }

            // Copies the position's stop/limit and trade-type indicators onto the base view model.
            TradeStopLimitIndicator = _closePositionPO.Position.TradeStopLimitIndicator;
            TradeTypeIndicator = _closePositionPO.Position.TradeType;
        }

        /// <summary>
        /// Picks the quoted or non-quoted text from IsQuotingInProgress, and only the quoted text
        /// gets bold formatting. ToBindedInstance ties the result to this property's name. The
        /// snackbar dismissal request runs after either branch.
        /// </summary>
        private void UpdateTradeInfo()
        {
            if(IsQuotingInProgress)
            {
                TradeInfoFormatted = Models.FormattedText.FormattedText
                                            .CreateInstance(Resources.Messages_Tradetype_Quoted)
                                            .Bold(0, Resources.Messages_Quote_Empty)
                                            .ToBindedInstance(this, nameof(TradeInfoFormatted));
            }
            else
            {
                TradeInfoFormatted = Models.FormattedText.FormattedText
                                            .CreateInstance(Resources.Messages_Tradetype_NonQuoted)
                                            .ToBindedInstance(this, nameof(TradeInfoFormatted));
            }

            RequestStartDismissingSnackbars();
        }

        /// <summary>
        /// Reached from OnPropertyChanging on either market selection object, meaning before the
        /// new value lands. The quote is cancelled with the false variant, and the connection
        /// message is set only if no error is already shown.
        /// </summary>
        private void MarketOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CancelQuoteWithSnackbar();

            if(string.IsNullOrEmpty(Error))
            {
                Error = Resources.ErrorConnectionInterrupted;
            }
        }

        /// <summary>
        /// Goes back only when every condition holds: the change is to IsBusy, neither the
        /// presentation object nor the aggregate is busy, the screen was opened from a position
        /// card, and the aggregate's Source is empty. For example, this fires when loading ends and
        /// no positions remain.
        /// </summary>
        private void PositionsAggregateOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(PositionsAggregate.IsBusy)
                && !_closePositionPO.IsBusy
                && !PositionsAggregate.IsBusy
                && _closePositionPO.IsNavigatingFromPositionCard
                && PositionsAggregate.Source.Count == 0)
            {
                BackPressed();
            }
        }
    }
}
