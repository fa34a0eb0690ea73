/*
 * Synchronous pair to pause and resume a pool: Suspend, then Continue.
 */
namespace SOLRIRO.Shared.Abstractions.Pools.Interfaces
{
    public interface ISuspendablePool
    {
        void Suspend();
        void Continue();
    }
}
