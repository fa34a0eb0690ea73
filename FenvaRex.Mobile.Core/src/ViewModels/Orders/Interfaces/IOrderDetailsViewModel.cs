/*
 * Declares the contract for the original order details screen, which takes IOrderDetailsParam. It
 * gathers many role interfaces: order editing, transaction confirmation, limit and stop-loss
 * properties, trade validation, results screen, dirty state, refreshing, advanced ticket state and
 * chart container. Its only addition of its own is the order presentation object.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;

using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Orders.Interfaces
{
    /// <summary>
    /// Interface IOrderDetailsViewModel
    /// </summary>
    public interface IOrderDetailsViewModel :
        IViewModelBase<IOrderDetailsParam>,
        IEditOrderViewModel,
        ITransactionConfirmationViewModel,
        IBasicOrderViewModel,
        ITransactionLimitOptionsProperties,
        IBasicOrderInfo,
        IResultsScreenViewModel,
        IOrderProperties,
        ITransactionProperties,
        ITradeValidationProperties,
        IOrderStateHolder,
        ITransactionPropertiesWithStopLoss,
        IDirtyStateOwner,
        IRefreshable,
        IAdvancedTicketStateHolder,
        IAssociatedStopLimitHolderProperties,
        IChartContainerViewModelBase
    {
        /// <summary>
        /// Same name and type as the V2 interface's member, but declared separately in each, so no
        /// common interface reaches both.
        /// </summary>
        IOrderPO OrderPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
