/*
 * Declares reads of market details: the list of FX conversion rates, and the knockout minimum
 * distance for a market given by a string id, unlike the int market ids used elsewhere.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface IMarketsDetailsRepository
    {
        Task<IList<IFxConversionRate>> GetFxConversionRates(CancellationToken token = default);

        Task<IMarketKnockoutMinDistance> GetKnockoutMinDistance(string marketId, CancellationToken token = default);
    }
}
