/*
 * Declares a pair of calls to pause and resume a pool.
 */
namespace FenvaRex.Domain.Pools.Interfaces
{
    public interface ISuspendablePool
    {
        void Suspend();
        void Continue();
    }
}
