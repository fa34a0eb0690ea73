/*
 * Contract for getting a single value of type T asynchronously, with no key.
 */
using FenvaRex.Domain.Collections.Interfaces;
using System.Threading.Tasks;

namespace SOLRIRO.Shared.Abstractions.Pools.Interfaces
{
    public interface IGet<T>
    {
        Task<T> Get();
    }
}
