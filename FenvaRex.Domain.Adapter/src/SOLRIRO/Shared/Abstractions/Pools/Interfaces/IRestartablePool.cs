/*
 * A pool that can be restarted, and that reports Restarting and Restarted as its nested Event
 * values through the IRxPool stream it extends.
 */
using System.Threading.Tasks;

namespace SOLRIRO.Shared.Abstractions.Pools.Interfaces
{
    public interface IRestartablePool
        : IRxPool<IRestartablePool.Event>
    {
        Task Restart();

        enum Event
        {
            Restarting,
            Restarted
        }
    }
}
