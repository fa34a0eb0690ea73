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
    }
}
