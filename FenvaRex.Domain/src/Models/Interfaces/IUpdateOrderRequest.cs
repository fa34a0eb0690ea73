/*
 * An order request that also names, by id, the order to update.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IUpdateOrderRequest : IOrderRequest
    {       
        int OrderId { get; }
    }
}
