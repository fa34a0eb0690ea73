using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    /// <summary>
    /// Preferences with string values that are kept in a cache.
    /// </summary>
    public interface IPreferencesRepository : ICachedDataContainer
    {
        Task<IPreference<string>> Get(string key, CancellationToken ct = default);

        Task Save(IPreference<string> preference);

        /// <summary>
        /// The preference that keeps the trading account id the user last switched to.
        /// </summary>
        const string PreferredTradingAccountKey = "PreferredTradingAccount";

        /// <summary>
        /// The trading account the user last switched to, among the accounts the log-on reaches;
        /// no data when none is stored or it is no longer reached.
        /// </summary>
        Task<IDataResult<IAccountInformation>> GetPreferredTradingAccount();
    }
}
