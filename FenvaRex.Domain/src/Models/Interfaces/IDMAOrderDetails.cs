/*
 * Adds a ClientOrderId string to the order details from IOrderDetails.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IDMAOrderDetails : IOrderDetails
    {
        string ClientOrderId { get; }
    }
}
