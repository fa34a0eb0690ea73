/*
 * Declares no members; implementers carry only the interface type itself.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IDraleliaUpdatesDeliveredParams
    {

    }
}
