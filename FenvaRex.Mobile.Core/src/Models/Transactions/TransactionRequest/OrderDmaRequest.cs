using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.Transactions.TransactionRequest.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Transactions.TransactionRequest
{
    /// <summary>
    /// The order request built for a DMA market, with the values of the request it copies.
    /// </summary>
    public class OrderDmaRequest : OrderRequest, IOrderDmaRequest
    {
        public OrderDmaRequest(IOrderRequest orderRequest) : base(orderRequest)
        {
        }
    }
}
