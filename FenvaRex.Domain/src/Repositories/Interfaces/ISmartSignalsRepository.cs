/*
 * Declares reading smart signals as an aggregate and marking a signal as favourite through an
 * IFavouriteSignalRequest.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface ISmartSignalsRepository
    {
        /// <summary>
        /// maxResults has no default but may be null, while from and states default to null.
        /// </summary>
        Task<ISmartSignalsAggregate> GetSignalsAggregate(int? maxResults, long? from = null,
            SignalStatus[] states = null, CancellationToken ct = default);

        Task AddToFavourite(IFavouriteSignalRequest favouriteSignalRequest, CancellationToken ct = default);
    }
}
