/*
 * Fetches, asynchronously, one aggregate of the positions and the orders held on a single market,
 * which is chosen by its integer id.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Services.Interfaces
{
    public interface IActiveOrdersService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IActiveOrdersAggregate> GetPositionsAndOrdersForMarket(int marketId);
    }
}
