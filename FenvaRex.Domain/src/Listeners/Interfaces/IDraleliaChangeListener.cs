/*
 * Is told when a Dralelia update is enqueued by ID, when updates are delivered (asynchronously),
 * and when undelivered updates time out.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Listeners.Interfaces
{
    public interface IDraleliaChangeListener
    {
        Task DraleliaUpdatesDelivered(IDraleliaUpdatesDeliveredParams draleliaUpdatesDeliveredParams);
        void DraleliaUpdateEnqueued(string id);
        void OnUndeliveredUpdateTimeout(IDraleliaUpdatesUndeliveredParameter draleliaUpdatesDeliveredParams);
    }
}
