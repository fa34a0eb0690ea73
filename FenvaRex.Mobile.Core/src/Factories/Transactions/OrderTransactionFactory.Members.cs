/*
 * The edit view model feeds CreateOrderRequest. That method asks the stop-limit factory for any
 * selected take profit and stop loss, derives the position-method flags and calls the order
 * request factory. CreateUpdateOrderRequest reuses that request under the order's id.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.Transactions.TransactionRequest;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    /// <summary>
    /// The members of IOrderTransactionFactory: the order request from the order's values (market,
    /// direction, quantity, level, expiry, hedge, stop and limit), a DMA market's request kept as a
    /// DMA request, and the update of an order wrapping the request with the order's id.
    /// </summary>
    public partial class OrderTransactionFactory
    {
        /// <summary>
        /// The view model supplies its own expiry, take profit and stop loss options. Source and
        /// order reference are passed only if it also implements ITransactionSourceProperties;
        /// otherwise the cast gives null and both stay null.
        /// </summary>
        public IOrderRequest Create(IEditOrderViewModel editOrderViewModel) =>
            CreateOrderRequest(editOrderViewModel, editOrderViewModel.ExpirationTypeOption, editOrderViewModel.TakeProfitOption,
                editOrderViewModel.StopLossOption, editOrderViewModel as ITransactionSourceProperties);

        public IOrderRequest CreateOrderRequest(IOrderProperties orderRequestProperties,
            IOrderExpirationTypeOption orderExpirationTypeOption,
            ITakeProfitSelectableTransactionOption takeProfitTransactionOption = null,
            IStopLossSelectableTransactionOption stopLossTransactionOption = null,
            ITransactionSourceProperties transactionSourceProperties = null)
        {
            // A null option, or one that is not selected, yields no request, because IsSelected ==
            // true treats null as false.
            var limitRequest = takeProfitTransactionOption?.IsSelected == true ? _stopLimitTransactionFactory.CreateLimitRequest(takeProfitTransactionOption) : null;
            var stopRequest = stopLossTransactionOption?.IsSelected == true ? _stopLimitTransactionFactory.CreateStopRequest(stopLossTransactionOption) : null;
            // The flags accumulate. For example, hedge selected with both options gives
            // LongAndShort | UseLimit | UseStop, while no hedge and no options gives
            // LongOrShortOnly alone.
            var positionMethod = orderRequestProperties.IsHedgeSelected ? PositionMethod.LongAndShort : PositionMethod.LongOrShortOnly;
            if (limitRequest != null)
                positionMethod |= PositionMethod.UseLimit;
            if (stopRequest != null)
                positionMethod |= PositionMethod.UseStop;

            // This direct cast requires the properties object to also implement
            // ITransactionProperties; otherwise it throws InvalidCastException.
            var transactionProperties = (ITransactionProperties)orderRequestProperties;
            // A missing quantity or order price is sent as zero.
            var orderRequest = _orderRequestFactory.Create(transactionProperties.Market, orderRequestProperties.Direction,
                transactionProperties.Quantity.GetValueOrDefault(), orderRequestProperties.OrderPrice.GetValueOrDefault(),
                orderExpirationTypeOption.ExpiryType, orderExpirationTypeOption.ExpiryDateTimeUtc, positionMethod, limitRequest, stopRequest,
                transactionSourceProperties?.Source, transactionSourceProperties?.OrderReference);

            // On a DMA market the request is wrapped in a DMA request; on any other market it is
            // returned as built.
            return transactionProperties.Market.IsDMA ? new OrderDmaRequest(orderRequest) : orderRequest;
        }

        public IUpdateOrderRequest CreateUpdateOrderRequest(IEditOrderViewModel editOrderViewModel) =>
            _orderRequestFactory.Create(editOrderViewModel.OrderId, Create(editOrderViewModel));
    }
}
