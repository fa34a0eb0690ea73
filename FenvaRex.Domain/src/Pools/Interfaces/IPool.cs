/*
 * An empty marker interface that declares no members of its own.
 */
namespace FenvaRex.Domain.Pools.Interfaces
{
    public interface IPool
    {

    }
}
