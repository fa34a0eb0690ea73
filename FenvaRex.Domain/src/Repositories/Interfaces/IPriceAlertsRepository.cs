using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    /// <summary>
    /// Reads, deletes and saves price alerts.
    /// </summary>
    public interface IPriceAlertsRepository
    {
        Task<IPriceAlertsAggregate> GetPriceAlertsAggregate(CancellationToken ct = default);
        Task<bool> DeletePriceAlert(int alertId, CancellationToken ct = default);
        /// <summary>
        /// Returns the id of the saved alert as an int.
        /// </summary>
        Task<int> SavePriceAlert(IPriceAlert priceAlert, CancellationToken ct = default);
        /// <summary>
        /// Null when no stored alert has this id.
        /// </summary>
        Task<IPriceAlert> GetByIdOrDefaultAsync(int alertId, CancellationToken ct = default);
        /// <summary>
        /// Saves the changes of a stored alert.
        /// </summary>
        Task SavePriceAlertAsync(IPriceAlert priceAlert, CancellationToken ct = default);
    }
}
