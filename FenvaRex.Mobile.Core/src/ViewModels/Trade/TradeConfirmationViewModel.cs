/*
 * Builds the full trade confirmation screen and keeps a position presentation object in step with
 * the associated positions. Setting AssociatedPositionsPO, or a change of the auto-rollover
 * option, rebuilds that object through CreatePositionPOAndSubscribe. Its property changes are
 * forwarded to UpdateConfirmationItemsForPropertyChange. Preparation computes the fractional-size
 * check and NfaPositionVisible before the base preparation runs. AddTradeConfirmationItems then
 * adds items in a fixed order and stops early when the closed-trade info call returns false.
 * OnAttachEvents and OnDetachEvents pair the IPO price handler, and detaching also stops the
 * position object's update subscription.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Base;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Events;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using Mapster;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.UI;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    public partial class TradeConfirmationViewModel :
        TradeConfirmationViewModelBase, ITradeConfirmationViewModel
    {
        /// <summary>
        /// This is set only by CheckForNfaPositionVisibility and is passed to the position factory,
        /// so a position object built before preparation uses whatever value it held then.
        /// </summary>
        public bool NfaPositionVisible { get; private set; }
        
        public IAssociatedPositionsPO AssociatedPositionsPO
        {
            set
            {
                // The field is stored before the null check, so assigning null clears it but
                // leaves the current PositionPO and its subscription in place.
                associatedPositionsPO = value;
                
                if(associatedPositionsPO == null) return;

                CreatePositionPOAndSubscribe();

                // For all-order associated positions the new object is kept as created, and the
                // ShouldModifyOffer handling below is skipped.
                if (associatedPositionsPO is IAssociatedPositionsAllOrderPO) return;

                // When ShouldModifyOffer is true or null, the object is left as built; only an
                // explicit false reaches the block that marks the stop/limit price and the
                // trailing stop as not set.
                if (ShouldModifyOffer.HasValue && ShouldModifyOffer.Value)
                {
                    return;
                }

                if (ShouldModifyOffer.HasValue && !ShouldModifyOffer.Value)
                {
                    PositionPO.StopLimitPriceFormatted = PresentationObjectsHelper.NotSettedString;
                    PositionPO.TrailingStopDescription = PresentationObjectsHelper.NotSettedString;
                    PositionPO.StopLimitPriceFormatted = PresentationObjectsHelper.NotSettedString;
                }
            }
        }

    public bool ChartHookVisible
        {
            set
            {
                // Setting this has no effect while there is no chart hook item.
                if (chartHookPO != null)
                {
                    chartHookPO.IsVisible = value;
                }
            }
        }

        private IAutoRolloverSelectableTransactionOption AutoRolloverOption
        {
            set
            {
                // The handler is removed from the previous option before the swap, so that option
                // no longer rebuilds the position object.
                autoRolloverOption.OptionChanged -= AutoRolloverOptionChanged;
                autoRolloverOption = value;
                autoRolloverOption.OptionChanged += AutoRolloverOptionChanged;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnAttachEvents()
        {
            base.OnAttachEvents();
            // Each attach adds one handler, so OnAttachEvents and OnDetachEvents must stay paired
            // to avoid duplicate price callbacks.
            IpoPricesReceiveManager.OnPricesChanged += OnInstrumentPricesReceivedChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDetachEvents()
        {
            base.OnDetachEvents();
            IpoPricesReceiveManager.OnPricesChanged -= OnInstrumentPricesReceivedChanged;

            // The null-conditional covers a screen that is detached before any position object was
            // assigned.
            positionPO?.UnsubscribeUpdateEvent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewResume()
        {
            FlowEventGenerator.TradeFlowEvent(TradeFlowEvent.ReturnedToConfirmScreen);

            base.ViewResume();
            // The order object's subscription is checked again after the base resume, because the
            // screen may have been detached while away.
            EnsureOrderPOIsSubscribedForChanges();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PrepareBeforeAddingConfirmationItems()
        {
            // Both checks run before base preparation, so NfaPositionVisible is current by the
            // time items are built.
            CheckForFractionalSizeOrder();

            CheckForNfaPositionVisibility();

            base.PrepareBeforeAddingConfirmationItems();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AddTradeConfirmationItems()
        {
            // When modify-info items are in use, existing subscriptions are kept rather than
            // dropped.
            if (!DoesUseModifyInfoTPO)
            {
                UnsubscribeFromAllTPOsIfSubscribed();
            }

            // A false result ends the build here, and none of the later items, including the retry
            // item, are added.
            if (!AddFullyOrPartialClosedTradeInfoPoIfNeed())
                return;

            AddNetPriceForPushRangePsoOrOrderPO();

            AddQuantityConfirmationItem();
            AddGuaranteedConfiguredHiddenOrTrailingStopInfoPoIfNeed();
            AddStopLimitConfirmationItemIfNeed();

            AddGainLossInfoPoIfNeed();
            // Here the chart hook and transaction info are added before gains and losses are moved
            // to the top; TradeMiniConfirmationViewModel adds them after that move.
            AddChartHookPoToTop();
            AddTransactionInfoPoBeforeProhibitMergingOrder();
            PutGainsAndLossesOnTopAndSetupItems();

            if (EitherInfoPoOrOrderPOVisible)
            {
                AddConfirmationCoreConditionPO();
            }

            AddRetryPoIfsLessonGuideFactoryAreNotNull();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckForNfaPositionVisibility()
        {
            // All three conditions must hold; for example NetPosition 0 or -5 passes while 3
            // fails. associatedPositionsPO is dereferenced without a check, so it must be set
            // before preparation.
            NfaPositionVisible =
                    associatedPositionsPO.HasNonAttachedPositions &&
                    RecentTradeDto.NetPosition <= 0 &&
                    dataManagerService.HasExclusionTary(IsNfaTaryExclusionEnabled.ExclusionTaryName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetQuantityForOptions(decimal? quantity)
        {
            // The option can change state only when no quantity is given; any value, even 0, locks
            // it. The state is reset in both cases.
            autoRolloverOption.CanChangeState = !quantity.HasValue;
            autoRolloverOption.ResetState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatePositionPOAndSubscribe()
        {
            // The handler is detached from the old object first, so the replaced object stops
            // triggering confirmation updates.
            if(positionPO != null)
                positionPO.PropertyChanged -= AssociatedPositionPOOnPropertyChanged;

            var newPositionPO = CreatePositionPOFactory.Create(
                (IOrderWithContractModel)associatedPositionsPO.GetSubmittingTransaction(),
                associatedPositionsPO,
                nfaPositionVisible: NfaPositionVisible);

            // When the order should open from a fully closed position, the factory result is
            // wrapped in an adapter. That adapter then receives the setup details and the
            // subscription.
            if (OrderData.ShouldOpenFromFullyClosed)
                newPositionPO = new PositionPOAdapter(associatedPositionsPO, newPositionPO);

            AddPositionDetailsForSetupOrder(
                    associatedPositionsPO as IAssociatedPositionsSetupOrderPO,
                    newPositionPO);

            PositionPO = newPositionPO;
            PositionPO.PropertyChanged += AssociatedPositionPOOnPropertyChanged;

            // A financial bet model is built only for an IAssociatedPositionsPO whose financial
            // bet is set and is not an all-financial-bet, on a non-DMA market. In every other case
            // FinancialBetPOModel keeps its previous value.
            if (associatedPositionsPO is IAssociatedPositionsPO editAssociatedPositionsPO &&
                editAssociatedPositionsPO.FinancialBetPO is not null &&
                editAssociatedPositionsPO.FinancialBetPO is not IAllFinancialBetPO &&
                !DeliverDmaInstrumentHandler.IsDmaInstrument(positionPO.Market))
            {
                FinancialBetPOModel = CompositionContainer.GetExportedValue<IPositionToFinancialBetPOConverter>()
                                                          .CreateFinancialBetPO(editAssociatedPositionsPO);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AutoRolloverOptionChanged(object sender, OptionChangedEventArgs e)
        {
            // The option value is copied to the associated positions before the rebuild, so the
            // new position object is created from the updated value.
            associatedPositionsPO.AutoRolloverAvailable.OptionAsBoolean = autoRolloverOption.OptionAsBoolean;
            CreatePositionPOAndSubscribe();
            UpdateConfirmationItemsForPropertyChange(e.OptionName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssociatedPositionPOOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateConfirmationItemsForPropertyChange(e.PropertyName);
        }
    }
}
