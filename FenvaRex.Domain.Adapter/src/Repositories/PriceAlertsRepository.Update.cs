using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Request;

namespace FenvaRex.Domain.Adapter.Repositories {
    public partial class PriceAlertsRepository {
        /// <summary>
        /// The stored alert with this id, read from the server; null when the account has none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IPriceAlert> GetByIdOrDefaultAsync(int alertId, CancellationToken ct = default) =>
            (await GetPriceAlertsAggregate(ct).ConfigureAwait(false)).GetPriceAlerts().FirstOrDefault(x => x.AlertId == alertId);

        /// <summary>
        /// Saves a stored alert's new level, side and expiry (the server's update, not a new alert).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task SavePriceAlertAsync(IPriceAlert priceAlert, CancellationToken ct = default) =>
            _priceAlertEndpoint.UpdatePriceAlertsAsync(_mapper.Map<PriceAlertRequestDTO>(priceAlert), ct);
    }
}
