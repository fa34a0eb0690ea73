/*
 * Builds request-for-quote order requests. The factory fixes the request type to PlaceOrder, the
 * policy to RequestForQuote and the order type to Market, and the caller supplies the transaction
 * id, direction, quantity and market. Nothing here checks the quantity or the market.
 */
using ExecutionPolicyType = FenvaRex.Domain.Enums.ExecutionPolicyType;
using OrderExpiryType = FenvaRex.Domain.Enums.OrderExpiryType;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Models.OrderRequestsV2;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Enums;
namespace FenvaRex.Domain.Factories.OrderRequestsV2
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;

    #endregion

    public class RfqOrderRequestV2Factory : IRfqOrderRequestV2Factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RfqOrderRequestV2Factory()
        {
        }
    

        /// <summary>
        /// A request for quote is a market order placed with the request-for-quote policy.
        /// </summary>
        public IRfqOrderRequestV2 Create(Guid transactionId, Direction direction, decimal quantity, IMarket market)
        {
            // The constructor takes the fixed values between the market and the direction, so its
            // argument order is different from Create's.
            return new RfqOrderRequestV2(transactionId, RequestType.PlaceOrder, market, ExecutionPolicyType.RequestForQuote, direction, OrderV2Type.Market, quantity);
        }

        /// <summary>
        /// This unpacks the named tuple and forwards it to Create, so both entry points give
        /// identical requests for the same four values.
        /// </summary>
        public IRfqOrderRequestV2 GetOrderRequestV2((Guid TransactionId, Direction Direction, decimal Quantity, IMarket Market) stakeFactor) =>
            Create(stakeFactor.TransactionId, stakeFactor.Direction, stakeFactor.Quantity, stakeFactor.Market);
    }
}
