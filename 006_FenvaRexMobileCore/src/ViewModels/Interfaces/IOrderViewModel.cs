using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using FenvaRex.Domain.Interfaces.Validators;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// Combines order entry, editing, confirmation and result roles in one contract, so a single
    /// view model serves the whole order flow.
    /// </summary>
    public interface IOrderViewModel : ITransactionViewModelBase, IResettableViewModel, IOrderStateHolder, ITransactionPropertiesWithStopLoss,
        ITransactionProperties, ITradeValidationProperties, ITransactionLimitOptionsProperties, IViewModelBase<ITradeOrderPrepareParams>,
        ITransactionSourceProperties, ISimulationTradeValidationProperties, IEditOrderViewModel, ITransactionConfirmationViewModel,
        IBasicOrderViewModel, IBasicOrderInfo, IResultsScreenViewModel, IOrderProperties, IDirtyStateOwner, IRefreshable, IAssociatedStopLimitHolderProperties
    {
        /// <summary>
        /// Separate from the general validation properties, so the order price can show its own
        /// error text.
        /// </summary>
        string OrderPriceError { get; }
    }
}
