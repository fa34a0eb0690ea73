/*
 * Builds a V2 order request from the action parameters and sends it either as a position close or
 * as a regular order, returning the data service's response.
 * ExecuteActionAndRetryIfSessionElapsedAsync wraps ExecuteActionAsync in up to three attempts of
 * five seconds each. After the first timeout it renews tokens and re-creates the operator session,
 * and after the second it tries to create a new operator session. If the third attempt also times
 * out, it throws.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;

namespace FenvaRex.Mobile.Core.Actions.TradeV2.Base
{
    [HandledBy(typeof(TransactionTradingAccountExceptionHandler))]
    public abstract partial class PlaceTradeV2ActionBase : GuardedResultAction<IPlaceTradeV2ActionParams, IPlaceOrderV2Response>
    {
        private readonly ITradeRequestV2Factory _tradeRequestV2Factory;
        private readonly ITradeDataService _tradeDataService;

        protected PlaceTradeV2ActionBase(ITradeRequestV2Factory tradeRequestV2Factory,
            ITradeDataService tradeDataService)
        {
            _tradeRequestV2Factory = tradeRequestV2Factory;
            _tradeDataService = tradeDataService;
        }

        protected override async Task<IPlaceOrderV2Response> ExecuteActionAsync(IPlaceTradeV2ActionParams parameter)
        {
            var orderRequest = await _tradeRequestV2Factory.CreateOrderRequestV2Async(
                parameter.TransactionTradingAccountId, parameter.DealingRateId, parameter.MarketId, parameter.Quantity,
                parameter.Direction, parameter.OrderType, parameter.StopDistance, parameter.LimitDistance,
                parameter.StopLimitIfTouchedType, parameter.TrailingStep, parameter.ExpiryDateOption,
                parameter.ExpiryDateTime, parameter.PositionCloseType, parameter.TrailingStopDistance,
                parameter is IPlaceOrderV2ActionParamsBase order ? order.TransactionId : Guid.NewGuid());

            // A null request has no OrderType, so it goes to PostOrderAsync.
            var posteOrder = orderRequest?.OrderType == OrderV2Type.PositionClose
                ? await _tradeDataService.ClosePositionOrderAsync(parameter.AccountOperatorId, orderRequest)
                : await _tradeDataService.PostOrderAsync(parameter.AccountOperatorId, orderRequest);

            return posteOrder;
        }

        protected override async Task<IPlaceOrderV2Response> ExecuteActionAndRetryIfSessionElapsedAsync(
            IPlaceTradeV2ActionParams parameter)
        {
            var orderV2ResponseTask = ExecuteActionAsync(parameter);
            var operationTimeout = TimeSpan.FromSeconds(5);

            // WhenAny only stops waiting after five seconds. An attempt that is still running is
            // not cancelled and keeps going.
            await Task.WhenAny(orderV2ResponseTask, Task.Delay(operationTimeout));

            // IsCompleted is also true for faulted or cancelled tasks, so awaiting one here
            // rethrows its exception instead of retrying.
            if (orderV2ResponseTask.IsCompleted)
            {
                return await orderV2ResponseTask;
            }

            // The session type is fixed to TradingAccount here, so the else branch runs: tokens
            // are renewed and the operator session is re-created before the second attempt.
            var orderSessionType = OrderV2SessionType.TradingAccount;

            if (orderSessionType == OrderV2SessionType.Operator)
            {
                TryCreatingNewOperatorSession();
            }
            else
            {
                await RenewTokensAndReCreateOperatorSession();
            }

            var orderV2ResponseAfterRetryTask = ExecuteActionAsync(parameter);

            await Task.WhenAny(orderV2ResponseAfterRetryTask, Task.Delay(operationTimeout));

            if (!orderV2ResponseAfterRetryTask.IsCompleted)
            {
                TryCreatingNewOperatorSession();
                var orderV2ResponseAfterRetryTaskTwo = ExecuteActionAsync(parameter);
                await Task.WhenAny(orderV2ResponseAfterRetryTaskTwo, Task.Delay(operationTimeout));

                if (!orderV2ResponseAfterRetryTaskTwo.IsCompleted)
                {
                    // Reached only after all three five-second attempts have timed out.
                    throw new Exception("Can't place an order!");
                }

                return await orderV2ResponseAfterRetryTaskTwo;
            }

            return await orderV2ResponseAfterRetryTask;
        }
    }
}
