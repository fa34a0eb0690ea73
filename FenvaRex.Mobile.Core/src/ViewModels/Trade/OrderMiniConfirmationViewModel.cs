/*
 * Adds the confirmation items for an order's mini confirmation by overriding two hooks of
 * ConfirmationViewModelBase. Preparation runs the base work first and then the contingent-order
 * check. Item building drops existing subscriptions and adds the order type description. It then
 * adds price, quantity, stop and gain/loss items in a fixed order and moves gains and losses to
 * the top. The condition item is added only when visible, and the retry item is added last.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Base;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    public partial class OrderMiniConfirmationViewModel :
        ConfirmationViewModelBase<IOrder, IOrderPO>, IMiniConfirmationViewModel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PrepareBeforeAddingConfirmationItems()
        {
            // Base preparation comes before the contingent-order check here, the reverse of how
            // TradeConfirmationViewModel orders its own checks.
            base.PrepareBeforeAddingConfirmationItems();
            DetermineIfContingentOrder();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AddTradeConfirmationItems()
        {
            // Subscriptions are dropped unconditionally here, whereas TradeConfirmationViewModel
            // keeps them when DoesUseModifyInfoTPO is set.
            UnsubscribeFromAllTPOsIfSubscribed();

            // The order type description is the only item this override adds directly; every later
            // item comes through a helper.
            AddConfirmationItem(CreatePOFactory.OrderTypeDescriptionPO());

            AddNetPriceForPushRangePsoOrOrderPO();
            
            AddQuantityConfirmationItem();
            AddGuaranteedConfiguredHiddenOrTrailingStopInfoPoIfNeed();
            AddStopLimitConfirmationItemIfNeed();

            AddGainLossInfoPoIfNeed();

            // This runs after every gain/loss related item has been added, because it reorders the
            // items already in the list.
            PutGainsAndLossesOnTopAndSetupItems();

            if (EitherInfoPoOrOrderPOVisible)
            {
                AddConfirmationCoreConditionPO();
            }

            AddRetryPoIfsLessonGuideFactoryAreNotNull();
        }
    }
}
