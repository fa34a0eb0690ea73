using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Transactions.TransactionRequest.Interfaces
{
    /// <summary>
    /// An order request on a DMA market, placed through the DMA order repository.
    /// </summary>
    public interface IOrderDmaRequest : IOrderRequest
    {
    }
}
