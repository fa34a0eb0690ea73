/*
 * Declares how order requests are built: a new-order request from order properties and an
 * expiration option with optional take-profit, stop-loss and source extras, a new-order request
 * straight from an edit-order view model, and an update request from that same view model.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Transactions.Interfaces
{
    public interface IOrderTransactionFactory
    {
        /// <summary>
        /// Only the order properties and the expiration option are required; the three trailing
        /// options default to null when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IOrderRequest CreateOrderRequest(IOrderProperties orderRequestProperties, 
            IOrderExpirationTypeOption orderExpirationTypeOption, 
            ITakeProfitSelectableTransactionOption takeProfitTransactionOption = null,
            IStopLossSelectableTransactionOption stopLossTransactionOption = null,
            ITransactionSourceProperties transactionSourceProperties = null);

        /// <summary>
        /// Builds the request to place the order from the current state of the order screen.
        /// </summary>
        IOrderRequest Create(IEditOrderViewModel editOrderViewModel);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IUpdateOrderRequest CreateUpdateOrderRequest(IEditOrderViewModel editOrderViewModel);
    }
}
