using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using FenvaRex.Domain.Interfaces.Validators;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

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

        /// <summary>
        /// What the order validator checks.
        /// </summary>
        IOrderProperties OrderProperties { get; }

        /// <summary>
        /// Whether the screen places a new order or edits one.
        /// </summary>
        ActionSource ActionSource { get; }

        OrderType? Category { get; }

        TriggerLevelCalculationType? TriggerType { get; }

        /// <summary>
        /// The order's trigger price.
        /// </summary>
        decimal? Level { get; }

        /// <summary>
        /// The server's reply to the order placed from the screen.
        /// </summary>
        ITradeOrder TradeOrderResponse { get; set; }

        /// <summary>
        /// The last update of the order failed.
        /// </summary>
        bool HasLastUpdateException { get; set; }

        /// <summary>
        /// Reads again which of the order's fields show in its state.
        /// </summary>
        Task LoadDmaStateSpecificFieldVisibilityConfigurationAsync(CancellationToken cancellationToken);
    }
}
