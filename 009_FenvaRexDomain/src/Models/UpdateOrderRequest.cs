#region

using System.Runtime.CompilerServices;
using FenvaRex.Domain.DataStorage.Interfaces;
using FenvaRex.Domain.DataStorage.Redis;
using FenvaRex.Domain.DataStorage.Redis.RedisModels;
using FenvaRex.Domain.Models.AccountSpecific.Logon;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Validation;

#endregion

namespace FenvaRex.Domain.Models {
    /// <summary>
    /// Request to change an existing order. OrderId identifies the order being changed; nothing
    /// shown here sets it, so it stays zero.
    /// </summary>
    public class UpdateOrderRequest : OrderRequest, IUpdateOrderRequest {
        private readonly int v_orderId;


        public int OrderId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => v_orderId;
        }
    }
}
