/*
 * Turns take profit, stop loss and knockout options into limit and stop requests through a generic
 * request factory. Trigger prices and the trailing distance come from the take profit and stop
 * loss services.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    /// <summary>
    /// The members of IStopLimitTransactionFactory. A stop or limit closes the trade, so it goes the
    /// other way from the option's direction, for the option's quantity, until cancelled.
    /// </summary>
    public partial class StopLimitTransactionFactory
    {
        /// <summary>
        /// The direction is flipped, so a buy option yields a sell limit. A missing quantity
        /// becomes zero.
        /// </summary>
        public ILimitRequest CreateLimitRequest(ITakeProfitSelectableTransactionOption takeProfitTransactionOption) =>
            _stopLimitRequestFactory.Create<ILimitRequest>(takeProfitTransactionOption.Direction.ToOppositeDirection(),
                OrderApplicability.GoodTillCancelled, null, false, takeProfitTransactionOption.Quantity.GetValueOrDefault(),
                _transactionTakeProfitService.GetTriggerPrice(takeProfitTransactionOption), orderId: takeProfitTransactionOption.OrderId);

        /// <summary>
        /// The guaranteed flag is true only for a guaranteed stop loss type. The trailing distance
        /// is asked of the stop loss service whatever the type.
        /// </summary>
        public IStopRequest CreateStopRequest(IStopLossSelectableTransactionOption stopLossTransactionOption) =>
            _stopLimitRequestFactory.Create<IStopRequest>(stopLossTransactionOption.Direction.ToOppositeDirection(),
                OrderApplicability.GoodTillCancelled, null, stopLossTransactionOption.StopLossType == StopLossType.Guaranteed,
                stopLossTransactionOption.Quantity.GetValueOrDefault(), _transactionStopLossService.GetTriggerPrice(stopLossTransactionOption),
                trailingDistance: _transactionStopLossService.GetTrailingDistance(stopLossTransactionOption), orderId: stopLossTransactionOption.OrderId);

        /// <summary>
        /// The direction is the enum's default and the quantity is zero. The trigger is the
        /// option's selection read as a decimal, or null if the selection is not a decimal.
        /// </summary>
        public IStopRequest CreateStopRequest(IKnockoutTransactionOption knockoutTransactionOption) =>
            _stopLimitRequestFactory.Create<IStopRequest>(default(Direction), OrderApplicability.GoodTillCancelled, null, false, 0m,
                knockoutTransactionOption.SelectedOption as decimal?);
    }
}
