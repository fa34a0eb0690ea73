/*
 * Extends a trade request with the id of the order being updated and an optional close-by order
 * id, passing the original trade request to the TradeRequest base constructor.
 */
#region

using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

#endregion

namespace FenvaRex.Domain.Models {
    internal class UpdateTradeRequest : TradeRequest, IUpdateTradeRequest {
        private readonly int v_orderId;

        private readonly int? v_tradeIdToClose;


        public int OrderId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => v_orderId;
        }

        /// <summary>
        /// Returns the constructor's closeByOrderId, stored in v_tradeIdToClose; null when none was
        /// passed.
        /// </summary>
        public int? CloseByOrderId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => v_tradeIdToClose;
        }
    

        public UpdateTradeRequest(ITradeRequest tradeRequest, int orderId, int? closeByOrderId) : base(tradeRequest) {
            v_orderId = orderId;
            v_tradeIdToClose = closeByOrderId;
        }
    }
}
