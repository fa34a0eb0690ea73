/*
 * Runs a charted trade ticket, linking chart taps, direction changes, errors and the place-trade
 * command to a trade strategy context. OnAttachEvents resolves the messenger if needed and
 * subscribes to chart-tap, direction, bottom-bar, error-clear and snap streams. OnDetachEvents
 * releases those subscriptions and nulls the messenger, so the next attach resolves it again. A
 * chart tap selects an order type and hooks a handler on the order-types PO, which removes itself
 * after its first usable property change. ViewDestroy removes the remaining handlers, disposes the
 * strategy context and, for a widget, stores the last bid and offer.
 */
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.Models;
using SOLRIRO.Common;
using FenvaRex.Mobile.Core.Extensions;
using System;
using MvvmCross;
using MvvmCross.Navigation;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using MvvmCross.Commands;
using System.ComponentModel;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Domain.Interfaces;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Factories;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Providers.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using static FenvaRex.Mobile.Core.Extensions.StringExtensions;
using SOLRIRO.Shared.Abstractions.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    public partial class TradeTicketV2ViewModel : ChartContainerViewModelBase<ITradeTicketV2ViewModelParams>,
        ITradeTicketV2ViewModel
    {
        public bool EditEnabled { get; private set; }

        public int InitialSelectedItemIndex { get; private set; }

        public IMvxAsyncCommand CloseViewCommand { get; private set; }

        public bool IsCloseViewButtonVisible { get; private set; }

        public ITradeErrorPO CurrentError { get; private set; }

        /// <summary>
        /// Write-only: each value is pushed into keyboardVisibilityRelay.
        /// </summary>
        public bool IsKeyBoardVisible
        {
            set { keyboardVisibilityRelay.Accept(value); }
        }

        public override void Prepare(ITradeTicketV2ViewModelParams parameter)
        {
            // Auto-selection is allowed only when the caller forbids changing the transaction.
            _allowAutoSelectTransaction = parameter.AllowChangingTransaction == false;
            InitialSelectedItemIndex = parameter.InitialSelectedItemIndex;
            SetEditable(parameter.EditEnabled);
        }

        public override void OnAttachEvents()
        {
            // Detach sets _messenger to null, so a re-attach resolves it again from the container.
            _messenger = _messenger ?? Mvx.Resolve<IMvxMessenger>();
            // This subscription is replaced further down by a second
            // ClearTradeTicketErrorMessage subscription, which unsubscribes it first. Only the later
            // one is unsubscribed on detach.
            _errorSubscription = _messenger.Subscribe<ClearTradeTicketErrorMessage>(_ =>
            {
                currentErrorSubsject.OnNext(null);
            });
            // The quote listener is looked up by a name derived from the selected market's id.
            _listener = FenvaRexKernel.Get<IDraleliaQuoteListener>(
                DraleliaQuoteListener.GenerateName(SelectedMarketHolder.Market.MarketId));
            _tradeLineTapSubscription = _listener.WhenPriceTapped().Subscribe(x =>
            {
                if (IsSnapDisabled)
                {
                    return;
                }
                TradeTicketOrderTypesPO.TrackChartingTapEvent();
                // This handler is hooked on every accepted tap and removes itself once it sees a
                // change with a transaction type set.
                TradeTicketOrderTypesPO.PropertyChanged += TradeTicketOrderTypesPOOnSelectedItemPropertyChanged;
                // The tap value x is used both as the index of the order type to select and as the
                // input for the tapped price.
                TradeTicketOrderTypesPO.SelectedItem = TradeTicketOrderTypesPO.Items[x];
                SetPriceFromTapOnChart(x);
                StartTryingToEnablePlaceTradeButton();
            });
            // The current direction is published before the direction subscription exists; later
            // updates overwrite SelectedDirection.
            _messenger.PublishAndForget(new UpdateDirectionMessage(SelectedDirection));
            _directionMessageSub =
                this.GetStandardSubscription<UpdateDirectionMessage>(_ =>
                    SelectedDirection = _.SelectedDirection, ThreadOption.PublisherThread);

            // The busy indicator is turned off here and back on in OnDetachEvents.
            _messenger.PublishAndForget(new SetBusyIndicatorMessage(false));
            _uiCoordinator.ShowHideBottomBar(true);
            _showHideBottomBarSubscription =
                this.GetStandardSubscription<ShowHideBottomBarMessage>(_ =>
                    _uiCoordinator.ShowHideBottomBar(_.ShowBar));

            _selectedMarketDirectionChangedDispose =
                TradeTicketCoreStrategyContext.SelectedMarketDirectionChangedObservable.Subscribe(x =>
                {
                    // Buy maps to Buy, and any other grid direction is treated as Sell. The
                    // message is published before the local property changes.
                    if (x == SelectedGridDirection.Buy)
                    {
                        _messenger.PublishAndForget(new UpdateDirectionMessage(TradeDirection.Buy));
                        SelectedDirection = TradeDirection.Buy;
                    }
                    else
                    {
                        _messenger.PublishAndForget(new UpdateDirectionMessage(TradeDirection.Sell));
                        SelectedDirection = TradeDirection.Sell;
                    }
                });

            _messenger.Unsubscribe<ClearTradeTicketErrorMessage>(_errorSubscription);
            _errorSubscription = this.GetStandardSubscription<ClearTradeTicketErrorMessage>(_ =>
            {
                currentErrorSubsject.OnNext(null);
            });
            _snapDisabledDispose = _priceSnapService.SnapDisabled.Subscribe(x =>
            {
                // Item2 of the tuple is the disabled flag. It is kept locally for filtering taps
                // and rebroadcast as a SnapMessage.
                IsSnapDisabled = x.Item2;
                _messenger.Publish(new SnapMessage
                {
                    IsSnapDisabled = x.Item2
                });
            });
        }

        public override void OnDetachEvents()
        {
            TradeTicketCoreStrategyContext.OnViewUnloaded();
            // The null-conditional calls cover a detach with no messenger, such as a second detach
            // after it was cleared below.
            _messenger?.PublishAndForget(new SetBusyIndicatorMessage(true));
            _tradeLineTapSubscription?.Dispose();
            _messenger?.Unsubscribe<ShowHideBottomBarMessage>(_showHideBottomBarSubscription);
            _messenger?.Unsubscribe<UpdateDirectionMessage>(_directionMessageSub);
            _messenger?.Unsubscribe<ClearTradeTicketErrorMessage>(_errorSubscription);
            _messenger = null;
            _errorSubscription?.Dispose();
            _selectedMarketDirectionChangedDispose?.Dispose();
            _snapDisabledDispose?.Dispose();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            PlaceTradeCommand?.Dispose();
            _placeTradeOrderCanExecuteTimer?.Dispose();
            TradeTicketOrderTypesPO.PropertyChanged -= TradeTicketOrderTypesPOOnSelectedItemPropertyChanged;
            directionSelectionHolder.PropertyChanged -= OnDirectionChanged;
            PlaceTradeTradeOrder.CanExecuteChanged -= OnPlaceTradeTradeOrderCanExecuteChanged;
            _tradeOrderModel.ErrorChanged -= TradeTicketCoreStrategyContextOnErrorChanged;

            TradeTicketCoreStrategyContext.Dispose();
            _history?.SetOptionLastUpdateType(SOLRIRO.Common.HistoryLastUpdateType.Order);
            // Prices are written back only for a widget-hosted ticket (WidgetId above zero) that
            // has price data. A missing value is stored as 0, so Bid null with Offer 1.2345 saves
            // 0 and 1.2345.
            if (WidgetId > 0 && _tradeModelAdditional?.PriceData != null)
            {
                _widgetsRepository.UpdateTradeWidgetPrices(new NativeViewIdPhysicalId
                {
                    NativeViewId = WidgetId,
                    PhysicalId = _tradeModelAdditional.PriceData.Market.MarketId
                }, _tradeModelAdditional.PriceData.Bid.GetValueOrDefault(),
                _tradeModelAdditional.PriceData.Offer.GetValueOrDefault());
            }
        }

        private void ResetChartData(int transactionId)
        {
            // The transaction id is set after the reset and before serialisation, so ChartJson
            // carries it.
            _chartBuilder.ResetChart();
            _chartBuilder.TransactionId = transactionId;
            ChartJson = _chartBuilder.ToJson();
        }

        private void SetEditable(bool editEnabled)
        {
            EditEnabled = editEnabled;
            // The close button shows only when editing is disabled.
            IsCloseViewButtonVisible = editEnabled == false;
        }

        private void OnDirectionChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Direction changes count. The new value is read from SelectedDirection, with Buy
            // mapped to Buy and anything else to Sell.
            if (e.PropertyName != "Direction")
            {
                return;
            }
            var direction = directionSelectionHolder.SelectedDirection == TradeDirection.Buy ?
                SelectedGridDirection.Buy : SelectedGridDirection.Sell;
            TradeTicketCoreStrategyContext.OnTradeDirectionChanged(direction);
            UpdatePriceIfFromVersion(5);
        }

        private void UpdateTradeTicketV2SourceIfNeeded()
        {
            // Only a V2 transaction order type gets a new content source; any other selection
            // keeps the previous one.
            if (!(TradeTicketOrderTypesPO.SelectedItem is ITransactionTypeOrdersV2PO transactionPO))
            {
                return;
            }

            tradeTicketV2ContentSource = new TradeOrderOptionsContentSource(
                transactionPO,
                TradeTicketCoreStrategyContext.TransactionCurrentPrice,
                _clientAccountProvider,
                _orderDurationsOptionLogicService);
        }

        private void TradeTicketOrderTypesPO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateChartPositions();
        }

        private void SetupOkButtonIfAvailable(bool isVisible, AppPage appPage)
        {
            // This acts only when the button is visible on the update limit and stop page.
            if (isVisible && appPage == AppPage.UpdateLimitAndStop)
            {
                _messenger.PublishAndForget(new UpdateLimitAndStopOkButtonMessage(false));
            }
        }

        private void TradeTicketCoreStrategyContextOnErrorChanged(object sender, TradeErrorPO newError)
        {
            // A cleared error (null) changes nothing; a new error refills the bet, repositions the
            // chart and updates the price.
            if (newError == null)
            {
                return;
            }

            TradeTicketOrderTypesPO.RefillBet();
            UpdateChartPositions();
            UpdatePriceIfFromVersion(1);
        }

        private void OnPlaceTradeTradeOrderCanExecuteChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (eventArgs.PropertyName != "CanExecute")
            {
                return;
            }

            // The timer keeps following the order (a size changed below the minimum disables the place button again).
            PlaceTradeCommand?.RaiseCanExecuteChanged();
        }

        private void TryAgain()
        {
            // Nothing is retried until the selected item has a transaction type.
            if (TradeTicketOrderTypesPO.SelectedItem?.TransactionTypeV2 == null)
            {
                return;
            }

            var shouldUsePrice = ShouldUsePriceFromTradeTicketContextChanged(
                TradeTicketOrderTypesPO.SelectedItem.TransactionTypeV2);

            PriceUpdateTimeStamp = TradeTicketCoreStrategyContext.PriceUpdateTimeStamp;
            if (shouldUsePrice)
            {
                // The direction's integer value indexes this array, so 0 picks Bid, 1 Mid and 2
                // Offer; any other value throws IndexOutOfRangeException.
                TradeTicketOrderTypesPO.SelectedItem.Price = new[]
                {
                    TradeTicketCoreStrategyContext.TransactionCurrentPrice.Bid,
                    TradeTicketCoreStrategyContext.TransactionCurrentPrice.Mid,
                    TradeTicketCoreStrategyContext.TransactionCurrentPrice.Offer
                }[(int) directionSelectionHolder.SelectedDirection];
            }

            // The command runs whether or not the price was replaced.
            PlaceTradeCommand.Execute();
        }

        private void TradeTicketOrderTypesPOOnSelectedItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // SelectedItem must be an ITransactionTypeOrdersV2PO, or the cast throws. Returning
            // here leaves the handler attached, so it keeps waiting for a change with a
            // transaction type.
            if (
                ((ITransactionTypeOrdersV2PO) TradeTicketOrderTypesPO.SelectedItem).TransactionTypeV2 ==
                null
            )
            {
                return;
            }

            if (e.PropertyName == RetriveMemberName<ITransactionOrdersSummaryPO>(x => x.OrderExpiration))
            {
                SetExpirationToTransactionIfNeededAndOptionIsSpecific();
            }
            // The handler is removed after the first usable change, and the next chart tap adds it
            // again.
            TradeTicketOrderTypesPO.PropertyChanged -= TradeTicketOrderTypesPOOnSelectedItemPropertyChanged;
            // UI events are compiled with true before the chart and bet updates and with false
            // after them.
            _uiEventTrackingRelay?.Accept(CompileUIEvents(true));
            bool bet = e.PropertyName.Equals(nameof(TradeTicketOrderTypesPO.TransactionOrders.Bet));
            // With the client's AlwaysRefreshChart on, the chart always updates. Otherwise it
            // updates only for a Bet change while the cached setting is off. For example, client
            // off, cache off and Bet changed gives an update, while client off and cache on gives
            // none.
            bool updateChart = _aggregatedSettingsService.CurrentClientSettings.AlwaysRefreshChart ||(!_cacheModel.SettingsModel.AlwaysRefreshChart &&
                    bet);
            if (updateChart)
            {
                UpdateChartPositions();
            }
            if (bet)
            {
                TradeTicketCoreStrategyContext.OnBetChanged();
            }
            _uiEventTrackingRelay?.Accept(CompileUIEvents(false));
        }

        private void UpdateChartPositions()
        {
            // Positions are recalculated from the strategy context's result models, the current
            // orders paired with the chart builder, and the last price update time.
            var priceUpdateTimeStamp = PriceUpdateTimeStamp;
            _onTradeOrderBuilder.UpdatedChartPositions(
                TradeTicketCoreStrategyContext.TransactionResultModels,
                new DirectOnSpreadChartCalculatorHolder(
                    TradeTicketOrderTypesPO.TransactionOrders,
                    _chartBuilder),
                priceUpdateTimeStamp);
        }
    }
}
