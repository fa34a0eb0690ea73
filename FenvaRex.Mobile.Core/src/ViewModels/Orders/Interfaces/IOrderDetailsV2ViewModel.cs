/*
 * Declares the contract for the V2 order details screen. It combines a view model that takes
 * IOrderDetailsParam with chart container, order state, market direction, market holder and
 * disclaimer roles. It exposes the order, its order-type presentation object, the market and a
 * current trade error. It also has a method that receives OrderV2Change notifications so the
 * implementer can update from them.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Orders.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using IMarketPO = FenvaRex.Mobile.Core.PresentationObjects.Market.IMarketPO;

namespace FenvaRex.Mobile.Core.ViewModels.Orders.Interfaces
{
    /// <summary>
    /// Interface IOrderDetailsV2ViewModel
    /// </summary>
    public interface IOrderDetailsV2ViewModel :
                                              IViewModelBase<IOrderDetailsParam>,
                                              IChartContainerViewModelBase,
                                              IOrderStateHolder,
                                              IMarketDirectionSelectionHolder,
                                              IMarketHolder,
                                              IDisclaimerViewModel
    {
        IOrderPO OrderPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        IOrderDetailsOrderTypesPO OrderDetailsOrderTypesPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Unlike the other members declared here, this one is settable, so code outside the
        /// implementer can assign the current error.
        /// </summary>
        ITradeErrorPO CurrentError { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Typed through the alias, which binds IMarketPO to the PresentationObjects.Market
        /// interface whatever else the imported namespaces contain.
        /// </summary>
        IMarketPO MarketPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Takes one change notification per call; how the change is applied to the presentation
        /// objects is left to the implementer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateOrderV2Change(OrderV2Change orderV2Change);
    }
}
