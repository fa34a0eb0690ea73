/*
 * Async lookup of one T by an integer id; it differs from IGet only by that key.
 */
using FenvaRex.Domain.Collections.Interfaces;
using System.Threading.Tasks;

namespace SOLRIRO.Shared.Abstractions.Pools.Interfaces
{
    public interface IGetById<T>
    {
        Task<T> Get(int id);
    }
}
