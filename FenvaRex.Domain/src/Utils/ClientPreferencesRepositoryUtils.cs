using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Utils
{
    /// <summary>
    /// A preference's value read as the actions ask for it: fetched from the server first when asked,
    /// the given default where none is stored.
    /// </summary>
    public static class ClientPreferencesRepositoryUtils
    {
        public static async Task<T?> GetPreferenceValue<T>(this IClientPreferencesRepository repository, string key, T defaultValue, bool hardFetch)
            where T : struct
        {
            if (hardFetch)
                await repository.FetchData(true).ConfigureAwait(false);

            return await repository.GetPreferenceValueOrDefaultCachedAsync(key, defaultValue).ConfigureAwait(false);
        }
    }
}
