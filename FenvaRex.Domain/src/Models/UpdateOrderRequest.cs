/*
 * Holds the id of an existing order together with the fields of another order request, which are
 * handed to the OrderRequest base constructor.
 */
#region

using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

#endregion

namespace FenvaRex.Domain.Models {
    public class UpdateOrderRequest : OrderRequest, IUpdateOrderRequest {
        private readonly int v_orderId;


        public int OrderId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => v_orderId;
        }
    

        public UpdateOrderRequest(int orderId, IOrderRequest orderRequest) : base(orderRequest) {
            v_orderId = orderId;
        }
    }
}
