/*
 * Shows an existing order with its market, price, direction and quantity, and builds the stop
 * loss, take profit, tolerance and hedging options around it. Prepare runs as a busy action. It
 * loads market data, fills the order fields, and builds each option with OptionsOnOptionChanged
 * attached. It then keeps only the options that should be shown in TransactionLimitOptions and
 * wires callbacks to them. Many public properties are write-only setters that forward into
 * methods, so assigning Direction, Quantity or OrderPrice pushes the value into the direction
 * selection or the options. Starting or resuming the view creates a new PriceEventModel and a
 * _priceInfo subscription. Pausing disposes the subscription and removes the market's price
 * service subscription, and destroying the view disposes it again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.Actions.Orders.Interfaces;
using FenvaRex.Mobile.Core.Commands.Orders.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Trade;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Orders;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.Orders.Interfaces;
using DryIoc;
using Humanizer;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.ViewModels.Dialogs.Interfaces;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.IoC;
using FenvaRex.Mobile.Core.Attributes;
using FluentValidation.Results;

namespace FenvaRex.Mobile.Core.ViewModels.Orders
{
    public partial class OrderDetailsViewModel :
        ChartContainerViewModelBase<IOrderDetailsParam>,
        IOrderDetailsViewModel
    {
        public IList<ValidationFailure> Errors { get; private set; }

        /// <summary>
        /// Write-only, and forwarded to TradeableTransactionSetState, which Prepare drives from the
        /// parameter's CanTrade.
        /// </summary>
        public TransactionPossibilityState TransactionPossibilityState
        {
            set => TradeableTransactionSetState(value);
        }

        /// <summary>
        /// Forwarded to SetOrderPriceForOptions, where a null value clears the price on some
        /// options and resets the others.
        /// </summary>
        [DecimalForceSetValue]
        public decimal? OrderPrice
        {
            set => SetOrderPriceForOptions(value);
        }

        public IOrderExpirationTypeOption ExpirationTypeOption
        {
            set => OrderExpirationTypeOption = value;
        }

        public IOrderPO OrderPO { get; private set; }

        /// <summary>
        /// Gives the same result object to the ConfirmationInfo of every option currently in
        /// TransactionLimitOptions.
        /// </summary>
        public ITransactionResultBase TransactionResult
        {
            set => TransactionLimitOptions.ForEach(opt => opt.ConfirmationInfo = value);
        }

        public bool IsValid
        {
            set => IsValidTransaction = value;
        }

        public ITransactionResultBase AssociatedStopLimitHolder
        {
            set => AssociatedStopLimit = value;
        }

        /// <summary>
        /// Write-only, and the new selection is applied through ApplyNewMarketDirectionSelection.
        /// </summary>
        public MarketDirectionSelectionPO MarketDirectionSelection
        {
            set => ApplyNewMarketDirectionSelection(value);
        }

        public bool IsAdvancedTicket
        {
            set => OnIsAdvancedTicketStateChanged(value);
        }

        /// <summary>
        /// The setter stores the value first and then re-presses the matching side in
        /// MarketDirectionSelectionPO, so each assignment updates the widget's state even when the
        /// value is unchanged.
        /// </summary>
        public Direction Direction
        {
            get => _direction;
            set
            {
                _direction = value;
                SetDirectionForOptions(value);
            }
        }

        /// <summary>
        /// Forwarded to SetQuantityForOptions, which ignores a value equal to the stored quantity.
        /// </summary>
        [DecimalForceSetValue]
        public decimal? Quantity
        {
            set => SetQuantityForOptions(value);
        }

        /// <summary>
        /// When AdvanceTicketPO is null, the null-conditional call drops the message without
        /// effect.
        /// </summary>
        public string MinimumMessage
        {
            set => AdvanceTicketPO?.SetMinimumMessage(value);
        }

        /// <summary>
        /// Dropped in the same way when there is no advanced ticket object.
        /// </summary>
        public bool AmountFocused
        {
            set => AdvanceTicketPO?.SetAmountFocused(value);
        }

        public IMarketPO MarketPO { get; private set; }

        public IToleranceSelectableTransactionOption ToleranceOption { get; private set; }

        public IHedgingSelectableTransactionOption HedgingOption { get; private set; }

        public IStopLossSelectableTransactionOption StopLossOption { get; private set; }

        public ITakeProfitSelectableTransactionOption TakeProfitOption { get; private set; }

        /// <summary>
        /// Runs on the main thread. It copies the converted amount and conversion text from
        /// QuantityPO and the spread and finance costs from ProfitOrLossPO, then refreshes the
        /// exchange rate. Each source is skipped while it is null.
        /// </summary>
        public void NotifyVolatileProperties()
        {
            InvokeOnMainThread(() =>
                               {
                                   if (QuantityPO != null)
                                   {
                                       ConvertedAmount = QuantityPO.ConvertedAmount;
                                       ConversionStringRepresentation = QuantityPO.ConversionStringRepresentation;
                                   }

                                   if (ProfitOrLossPO != null)
                                   {
                                       DailySpreadCost = ProfitOrLossPO.DailySpreadCost;
                                       WeeklyCFDFinanceCost = ProfitOrLossPO.WeeklyCFDFinanceCost;
                                   }

                                   if (ExchangeRatePO != null)
                                   {
                                       ExchangeRatePO.RefreshEvent();
                                   }
                               });
        }

        public override async void Prepare(IOrderDetailsParam parameter)
        {
            await ExecuteBusyActionAsync(async () =>
                                         {
                                             // The cache key depends on a configuration flag. When
                                             // the flag is set the market id is used as text (id
                                             // 1234 gives "1234"); otherwise the market's
                                             // SourceCode is used.
                                             var marketData = await SpreadMarketCache.GetMarketDataFromCacheOrApi(Config.SourceCodeHasInconsistentCasing ? parameter.Market.MarketId.ToString() : parameter.Market.SourceCode);
                                             // Falls back to the market from the parameters when
                                             // the cached market is null, but always takes
                                             // MarketInformation from the second item.
                                             var info = new TradeableMarketInfoPO(marketData.Item1 ?? parameter.Market, marketData.Item2.MarketInformation);

                                             MarketPO = info;
                                             // The price command receives the newly built market
                                             // info object.
                                             MarkPriceCommand.Execute(info);

                                             // CanTrade true maps to Possible and false maps to
                                             // Impossible, and the setter forwards either one to
                                             // TradeableTransactionSetState.
                                             TransactionPossibilityState = parameter.CanTrade
                                                 ? TransactionPossibilityState.Possible
                                                 : TransactionPossibilityState.Impossible;

                                             OrderPO = parameter.OrderPO;
                                             // Both the text form and the decimal form of the
                                             // price are taken from the order. The decimal goes
                                             // through the OrderPrice setter into the options
                                             // logic.
                                             OrderPriceString = parameter.OrderPO.OrderPriceString;
                                             OrderPrice = parameter.OrderPO.OrderPriceDecimal;
                                             ProfitOrLossPO = ProfitOrLossPO.Instantiate(OrderPO);

                                             Direction = parameter.Direction;
                                             // The direction selection is built with tint colours
                                             // for the order's own direction.
                                             MarketDirectionSelectionPO = ApplyOptionTintColors(parameter.Direction);

                                             // The quantity goes through the equality-checked
                                             // setter. CloseQuantityCommand runs only when the
                                             // parameters carry a quantity.
                                             Quantity = parameter.Quantity;
                                             if (parameter.Quantity.HasValue)
                                             {
                                                 CloseQuantityCommand.Execute();
                                             }

                                             UpdateExchangeForQuantity(info);
                                             // The title is built from the market name, the order,
                                             // the direction and the optional quantity passed in.
                                             ViewTitle = QuantityTextHelper.GetFormattedOrderPartialClosedString(parameter.Market.Name, parameter.OrderPO, parameter.Direction, parameter.Quantity, Res);

                                             // Take profit offers only three selections: Limit,
                                             // Deal and Cancel.
                                             TakeProfitOption = TransactionOptionBuilder.TakeProfitOption(info, this, MarginList, Direction)
                                                                                        .Selections(new[]
                                                                                                    {
                                                                                                        OptionsLabelType.Limit,
                                                                                                        OptionsLabelType.Deal,
                                                                                                        OptionsLabelType.Cancel
                                                                                                    })
                                                                                        .AttachEvents(OptionsOnOptionChanged);
                                             ToleranceOption = TransactionOptionBuilder.ToleranceOption(info, this, MarginList, Direction)
                                                                                       .AttachEvents(OptionsOnOptionChanged);
                                             HedgingOption = TransactionOptionBuilder.HedgingOption(info, this, MarginList, Direction)
                                                                                        .AttachEvents(OptionsOnOptionChanged);
                                             // The stop loss default follows two settings, and
                                             // DefaultOrderBelow wins. With both settings true it
                                             // is Order, with only DefaultTradeStopLimit it is
                                             // Limit, and with neither it is Deal.
                                             StopLossOption = TransactionOptionBuilder.StopLossOption(info, this, MarginList, Direction)
                                                                                      .SelectionType(Settings.DefaultOrderBelow
                                                                                                         ? OptionsLabelType.Order
                                                                                                         : Settings.DefaultTradeStopLimit
                                                                                                             ? OptionsLabelType.Limit
                                                                                                             : OptionsLabelType.Deal) // NOTE: set selection type depend on Settings.DefaultTradeStopLimit
                                                                                      .SelectionData(new ComplexSelectionData
                                                                                                     {
                                                                                                         OrderSelection = new TransactionSelectionType(OptionsLabelType.Order, false, TransactionSelectionTypePosition.Center, async (disappearing) =>
                                                                                                         {
                                                                                                             // The same pattern is used for all three selections.
                                                                                                             // While stop loss is checked, ResetSlHg is posted on
                                                                                                             // the main thread and the prompt's answer with the
                                                                                                             // selection's own tooltip is returned. When stop
                                                                                                             // loss is unchecked, true is returned without a
                                                                                                             // prompt.
                                                                                                             if (StopLossOption.Checked)
                                                                                                             {
                                                                                                                 await InvokeOnMainThreadAsync(() => DialogService.ResetSlHg.Post(true));
                                                                                                                 // The disappearing value handed to the callback is
                                                                                                                 // passed into the dialog arguments unchanged.
                                                                                                                 return await DialogService.Prompt.PostAsync(new ConfirmDialogEventArgs(Res.GetText("StopLoss_DetailsDialog_Dialog_Message_OrderTooltip"), ConfirmMessageType.Dialog, disappearing));
                                                                                                             }

                                                                                                             return true;
                                                                                                         }),
                                                                                                         LimitSelection = new TransactionSelectionType(OptionsLabelType.Limit, false, TransactionSelectionTypePosition.Center, async (disappearing) =>
                                                                                                         {
                                                                                                             if (StopLossOption.Checked)
                                                                                                             {
                                                                                                                 await InvokeOnMainThreadAsync(() => DialogService.ResetSlHg.Post(true));
                                                                                                                 return await DialogService.Prompt.PostAsync(new ConfirmDialogEventArgs(Res.GetText("StopLoss_DetailsDialog_Dialog_Message_LimitTooltip"), ConfirmMessageType.Dialog, disappearing));
                                                                                                             }

                                                                                                             return true;
                                                                                                         }),
                                                                                                         DealSelection = new TransactionSelectionType(OptionsLabelType.Deal, false, TransactionSelectionTypePosition.Center, async (disappearing) =>
                                                                                                         {
                                                                                                             if (StopLossOption.Checked)
                                                                                                             {
                                                                                                                 await InvokeOnMainThreadAsync(() => DialogService.ResetSlHg.Post(true));
                                                                                                                 return await DialogService.Prompt.PostAsync(new ConfirmDialogEventArgs(Res.GetText("StopLoss_DetailsDialog_Dialog_Message_DealTooltip"), ConfirmMessageType.Dialog, disappearing));
                                                                                                             }

                                                                                                             return true;
                                                                                                         }),
                                                                                                         OrderDescription = Res.GetText("StopLoss_DetailsDialog_Dialog_Message_Description_Order"),
                                                                                                         LimitDescription = Res.GetText("StopLoss_DetailsDialog_Dialog_Message_Description_Limit"),
                                                                                                         DealDescription = Res.GetText("StopLoss_DetailsDialog_Dialog_Message_Description_Deal")
                                                                                                     })
                                                                                      .AttachEvents(OptionsOnOptionChanged);

                                             // Removing before adding keeps exactly one
                                             // subscription of this handler on the view model's
                                             // own PropertyChanged when Prepare runs again.
                                             PropertyChanged -= OptionOnPropertyChanged;
                                             PropertyChanged += OptionOnPropertyChanged;

                                             // All four options are wrapped, each with its style
                                             // constant, the request client, a name string and the
                                             // log.
                                             var lstOptions = new List<ISelectableTransactionLimitOption>
                                                              {
                                                                  new SelectableTransactionLimitOption(SOLRIRO_StyleConstants.TradeTicket.StopLoss, StopLossOption, _requestClient, "StopLoss", _log),
                                                                  new SelectableTransactionLimitOption(SOLRIRO_StyleConstants.TradeTicket.TakeProfit, TakeProfitOption, _requestClient, "TakeProfit", _log),
                                                                  new SelectableTransactionLimitOption(SOLRIRO_StyleConstants.TradeTicket.Tolerance, ToleranceOption, _requestClient, "Tolerance", _log),
                                                                  new SelectableTransactionLimitOption(SOLRIRO_StyleConstants.TradeTicket.Hedging, HedgingOption, _requestClient, "Hedging", _log)
                                                              };
                                             // Only options whose ShouldBeShown passes for the
                                             // platform, config, risk warnings and unwind-credit
                                             // flag are kept, so the list can hold anywhere from
                                             // zero to four entries.
                                             TransactionLimitOptions = lstOptions
                                                                       .Where(o => o.ShouldBeShown(Platform.Get(), Config, WarningCodeInteractor.Instance.ClientRiskWarnings, WarningCodeInteractor.Instance.IsUnwindCreditClosure))
                                                                       .ToList();

                                             AddOptionVolatileProperties();

                                             // NOTE: Hack to re-select proper direction again after attach event updated options in MarginList
                                             Direction = parameter.Direction;

                                             // Runs after filtering, so request callbacks and
                                             // handlers are wired only to the shown options.
                                             InitializeAdditionalTransactionOptions();
                                         });
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // The price subscription is disposed before the base destroy runs.
            _priceChanged?.Dispose();
            base.ViewDestroy(viewFinishing);
        }

        public override void ViewStart()
        {
            // Returns early while the view is already viewing, so a second start makes no
            // duplicate subscription.
            if (IsViewing)
            {
                return;
            }

            base.ViewStart();

            RiskWarningHelper.DisclaimerDisplayed = false;
            // Each start makes a new PriceEventModel, which the price subscription below feeds.
            _marketPriceEventModel = new PriceEventModel(Res);

            _priceChanged = _priceInfo.Subscribe(priceInfo =>
                                                 {
                                                     // Each price update is passed on with the current
                                                     // market id and the model's fixed UpdateDelayTime.
                                                     _marketPriceEventModel.ProcessPriceUpdate(MarketPO.MarketInformation.MarketId, priceInfo, PriceEventModel.UpdateDelayTime);
                                                 });
        }

        /// <summary>
        /// Unlike ViewStart, resuming also clears the current risk error, adds a price service
        /// subscription for the market and may force a price refresh.
        /// </summary>
        public override void ViewResume()
        {
            if (IsViewing)
            {
                return;
            }

            base.ViewResume();

            RiskWarningHelper.CurrentError = null;
            RiskWarningHelper.DisclaimerDisplayed = false;

            _marketPriceEventModel = new PriceEventModel(Res);
            _priceService.AddSubscription(MarketPO.MarketInformation.MarketId);

            // A forced update is requested only when the service is connected and already holds a
            // price for this market.
            if (_priceService.IsConnected && _priceService.HasPriceForMarket(MarketPO.MarketInformation.MarketId))
            {
                _priceService.ForceUpdateMarketPrices(new[]
                                                      {
                                                          MarketPO.MarketInformation.MarketId
                                                      });
            }

            // A new subscription replaces _priceChanged, and ViewPause disposed the previous one.
            _priceChanged = _priceInfo.Subscribe(priceInfo =>
                                                 {
                                                     _marketPriceEventModel.ProcessPriceUpdate(MarketPO.MarketInformation.MarketId, priceInfo, PriceEventModel.UpdateDelayTime);
                                                 });

            // NOTE: Hack to re-select proper direction
            var direction = Direction;
            // Setting the opposite side and then the original one makes SetDirectionForOptions run
            // twice. For Buy that is Sell and then Buy, which ends with the original side pressed.
            Direction = direction == Direction.Buy
                            ? Direction.Sell
                            : Direction.Buy;
            Direction = direction;
            WarningCodeInteractor.Instance.Refresh();
        }

        public override void ViewPause()
        {
            // Restores the warning interactor whenever a closing balance exists, even when the
            // view is not viewing.
            if (WarningCodeInteractor.Instance.CurrentClosingBalance != null)
            {
                WarningCodeInteractor.Instance.Restore();
            }

            // Teardown runs only while viewing. It removes the market's price subscription,
            // cancels the pending price update and drops the model, then disposes the
            // subscription.
            if (IsViewing)
            {
                base.ViewPause();

                _priceService.RemoveSubscription(MarketPO.MarketInformation.MarketId);
                _marketPriceEventModel.CancelUpdate();
                _marketPriceEventModel = null;

                _priceChanged?.Dispose();
            }
        }

        /// <summary>
        /// Clears the associated stop limit, the price and amount text, the preview flag and the
        /// quotes, and puts the direction back to Buy.
        /// </summary>
        protected virtual void ResetTransactionOptions()
        {
            _associatedStopLimit = null;

            OrderPriceString = string.Empty;
            AmountString = string.Empty;

            // The Direction setter updates the current selection object first, and only then is a
            // new one built with Buy tints.
            Direction = Direction.Buy;
            MarketDirectionSelectionPO = ApplyOptionTintColors(Direction);

            _previewActive = false;
            _quotePrices = null;
        }

        protected virtual void SetDirectionForOptions(Direction direction)
        {
            // All four states are reset before the chosen side is marked Pressed, so exactly one
            // side ends pressed. The last Update call applies that state.
            MarketDirectionSelectionPO.Update(TradeWidgetPressedState.Reset, TradeWidgetPressedState.Reset, TradeWidgetPressedState.Reset, TradeWidgetPressedState.Reset);
            MarketDirectionSelectionPO.DirectionState[direction] = TradeWidgetPressedState.Pressed;
            MarketDirectionSelectionPO.Update();
        }

        protected virtual void SetQuantityForOptions(decimal? value)
        {
            // Returns when the value is unchanged, including null on null, so an equal quantity
            // causes no recalculation.
            if (_quantity == value)
            {
                return;
            }

            _quantity = value;

            if (AdvanceTicketPO != null)
            {
                // A null quantity gives an empty string, and otherwise the decimal's
                // current-culture text is used, for example 0.5.
                AdvanceTicketPO.AmountString = value?.ToString() ?? string.Empty;
            }

            // The order is recalculate, validate, copy the volatile values, then refresh the order
            // quantity and its exchange rate.
            CalculateApproximates();

            ValidateOrder();

            NotifyVolatileProperties();
            OrderQuantityPO.Refresh();
            OrderQuantityPO.ExchangeRatePO.Refresh();
        }

        /// <summary>
        /// Passed as the close callback to each option's MakeRequests. It dismisses the details
        /// view before forcing the close of the position with that id.
        /// </summary>
        private void CloseExistingOrder(int transactionId)
        {
            BroadcastAction<IDismissOrderDetailsViewAction>().Execute();
            CloseExistingPositionActionHelper.Instance.ForceCloseExistingPosition(transactionId);
        }

        /// <summary>
        /// Disposes the market object and detaches the four options, setting each to null.
        /// </summary>
        private void InitializeTransactionOptions()
        {
            _associatedStopLimit = null;

            MarketPO?.Dispose();
            MarketPO = null;

            HedgingOption?.Detach();
            HedgingOption = null;

            StopLossOption?.Detach();
            StopLossOption = null;

            TakeProfitOption?.Detach();
            TakeProfitOption = null;

            ToleranceOption?.Detach();
            ToleranceOption = null;
        }

        private void UpdateTransactionOptionsAfterCreation()
        {
            // Applies only to Sell. Hedging's Checked is reassigned to its own value and its
            // iterator is selected by TransactionSelectionType.CurrentSelection's selection type.
            if (Direction == Direction.Sell)
            {
                HedgingOption.Checked = HedgingOption.Checked;
                HedgingOption.IteratorHolder.SelectedBy(TransactionSelectionType.CurrentSelection.SelectionType);
            }
        }

        private void AttachTransactionOptionsEvents()
        {
            foreach (var opt in TransactionLimitOptions)
            {
                // The handler passes the current option along with the sender and arguments to
                // PropertyChangedAction.
                void PropertyChangedHandler(object sender, PropertyChangedEventArgs args) => PropertyChangedAction(opt, sender, args);

                opt.Option.PropertyChanged -= PropertyChangedHandler;
                opt.Option.PropertyChanged += PropertyChangedHandler;
            }
        }

        /// <summary>
        /// Only options that are HedgingSelectableTransactionOption instances are restored, and the
        /// others are left as they are.
        /// </summary>
        private void RestoreInitialHedgingOption()
        {
            foreach (var option in TransactionLimitOptions)
            {
                if (option.Option is HedgingSelectableTransactionOption currentOption)
                {
                    currentOption.RestoreInitialValue();
                }
            }
        }

        private void SetOrderPriceForOptions(decimal? value)
        {
            decimal? newPrice;

            // A given price goes only to the options whose label is in _shouldBeCalledForOptions.
            // For example, 1.25 sets their OrderValue and leaves every other option untouched.
            if (value.HasValue)
            {
                newPrice = value;
            }
            else
            {
                // For a null price, each checked option outside that set gets its OrderValue back
                // from _orderPrice and is invalidated. The listed options are then set to null
                // below.
                var checkingOptions = TransactionLimitOptions
                                      .Where(x => !_shouldBeCalledForOptions.Contains(x.Option.LabelType) &&
                                                  x.Option.Checked);

                foreach (var option in checkingOptions)
                {
                    option.Option.OrderValue = _orderPrice;
                    option.Option.InvalidateOrderValue();
                }

                newPrice = null;
            }

            var optionsToSet = TransactionLimitOptions
                               .Where(x => _shouldBeCalledForOptions.Contains(x.Option.LabelType));

            foreach (var option in optionsToSet)
            {
                option.Option.OrderValue = newPrice;
            }
        }

        private void SetVisibilityOfTransactionOptions(bool visible)
        {
            // Sets visibility on the view model and, when present, on the advanced ticket, so both
            // show the same state.
            TransactionVisible = visible;

            if (AdvanceTicketPO != null)
            {
                AdvanceTicketPO.TransactionVisible = visible;
            }
        }

        private void InitializeAdditionalTransactionOptions()
        {
            var options = TransactionLimitOptions;
            foreach (var opt in options)
            {
                // Each option gets move and make-request callbacks bound to itself, plus
                // CloseExistingOrder for closing by id.
                opt.Option.MakeRequests(x => OptionMoveRequests(opt, x), (x, _) => OptionMakeRequests(opt, x), CloseExistingOrder);
                opt.Option.InvokeOnMainThread += InvokeOnMainThread;
            }

            UpdateTransactionOptionsAfterCreation();

            // The handler reads Direction when it fires, so the price update uses the side current
            // at that moment.
            void PropertyChangedHandler(object o, PropertyChangedEventArgs args) => ForceUpdatePrices(Direction);
            // The local function uses only the view model, so its delegate compares equal across
            // calls. The removal therefore matches an earlier add, and one subscription per option
            // remains.
            TransactionLimitOptions.ForEach(o => o.OrderPreviewPriceChanged -= PropertyChangedHandler);

            TransactionLimitOptions.ForEach(o => o.OrderPreviewPriceChanged += PropertyChangedHandler);

            AttachTransactionOptionsEvents();
        }

        private void OptionsOnOptionChanged(object sender, OptionChangedEventArgs e)
        {
            // The take profit check runs only when a Limit option changed and take profit is on
            // Limit.
            if (e.Option.LabelType == OptionsLabelType.Limit)
            {
                if (TakeProfitOption.IsSelected(OptionsLabelType.Limit))
                {
                    // An empty or non-numeric price text clears the error instead of checking it.
                    if (!string.IsNullOrWhiteSpace(OrderPriceString) && decimal.TryParse(OrderPriceString, out _))
                    {
                        TakeProfitOption.CurrentSelection.IsError = false;
                        TakeProfitOption.CurrentSelection.InfoText = string.Empty;

                        // For a buy, an ask at or below the price is an error. With ask 1.10 and
                        // price 1.12 the error text is set and the transaction is marked invalid.
                        if (Direction == Direction.Buy && MarketPO.MarketInformation.Ask <= decimal.Parse(OrderPriceString))
                        {
                            TakeProfitOption.CurrentSelection.IsError = true;
                            TakeProfitOption.CurrentSelection.InfoText = Res.GetText("TP_GreaterThan_Ask");

                            IsValidTransaction = false;
                        }

                        // For a sell, a price at or below the bid is an error. With bid 1.10 and
                        // price 1.05 the error is flagged.
                        if (Direction == Direction.Sell && decimal.Parse(OrderPriceString) <= MarketPO.MarketInformation.Bid)
                        {
                            TakeProfitOption.CurrentSelection.IsError = true;
                            TakeProfitOption.CurrentSelection.InfoText = Res.GetText("TP_SmallerThan_Bid");

                            IsValidTransaction = false;
                        }
                    }
                    else
                    {
                        TakeProfitOption.CurrentSelection.IsError = false;
                        TakeProfitOption.CurrentSelection.InfoText = string.Empty;
                    }
                }
            }

            // The cross-option rules apply only when at least two options are shown.
            if (TransactionLimitOptions.Count > 1)
            {
                var options = TransactionLimitOptions;
                var allOptions = options.Select(o => o.Option.LabelType);

                var stopLossOption = options.FirstOrDefault(o => o.Option.LabelType == OptionsLabelType.StopLoss);
                // A checked stop loss combined with a Deal sender disables take profit, and in
                // that case the tolerance and hedging rule below is skipped.
                if (stopLossOption != null &&
                    stopLossOption.Option.Checked &&
                    (sender as ISelectableTransactionLimitOption)?.LabelType == OptionsLabelType.Deal)
                {
                    TakeProfitOption.IsEnabled = false;
                }
                else if (allOptions.Contains(OptionsLabelType.Hedging) &&
                         allOptions.Contains(OptionsLabelType.Tolerance) &&
                         Settings.ChildOrderStrategy != ChildOrderStrategyType.EditMode)
                {
                    var toleranceOption = options.FirstOrDefault(o => o.Option.LabelType == OptionsLabelType.Tolerance);
                    var hedgingOption = options.FirstOrDefault(o => o.Option.LabelType == OptionsLabelType.Hedging);
                    if (toleranceOption != null && hedgingOption != null)
                    {
                        if (e.Option.LabelType == OptionsLabelType.Tolerance && toleranceOption.Option.Checked)
                        {
                            hedgingOption.Option.Checked = false;
                        }

                        if (e.Option.LabelType == OptionsLabelType.Hedging && hedgingOption.Option.Checked)
                        {
                            toleranceOption.Option.Checked = false;
                        }
                    }
                }
            }

            // Validation runs after every option change, whatever branch was taken above.
            ValidateOrder();
        }

        private void OptionOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // nameof yields just "Checked", so any Checked change raised by this view model hides
            // the message.
            if (e.PropertyName == nameof(ToleranceOption.Checked))
            {
                ToleranceOption.HideCloseSocialExpirationMessage();
            }
        }

        private void OnMarketPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // On a subscription id change, the profit-or-loss values are reverted first when
            // present, and then SubsIdChanged runs.
            if (e.PropertyName == nameof(MarketPO.IsSubsIdChanged))
            {
                if (ProfitOrLossPO != null)
                {
                    ProfitOrLossPO.Revert();
                }

                SubsIdChanged();
            }
        }

        private void CancelTakeProfit()
        {
            // The flag stays false while take profit is hidden and reselected to Deal, and the
            // order request id is cleared. The flag is set back to true at the end.
            _updateRequestsEnabled = false;
            OrderRequestId = string.Empty;

            TakeProfitOption.ViewState = OptionViewState.Hidden;
            TakeProfitOption.IteratorHolder.SelectedBy(OptionsLabelType.Deal);

            _updateRequestsEnabled = true;
        }

        private void CancelStopLoss()
        {
            // Same as cancelling take profit, except that the order request id is left unchanged.
            _updateRequestsEnabled = false;

            StopLossOption.ViewState = OptionViewState.Hidden;
            StopLossOption.IteratorHolder.SelectedBy(OptionsLabelType.Deal);

            _updateRequestsEnabled = true;
        }
    }
}
