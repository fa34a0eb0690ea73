using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    /// <summary>
    /// Client preferences a screen has prepared and not yet posted; posting saves each on the
    /// server and takes it off the list.
    /// </summary>
    public static class PreparedClientPreferences
    {
        private static readonly ConcurrentDictionary<string, string> Prepared = new ConcurrentDictionary<string, string>();

        public static void Prepare(string key, string value) => Prepared[key] = value;

        public static async Task PostClientPreferences(this IClientPreferencesRepository repository)
        {
            foreach (var key in Prepared.Keys.ToList())
            {
                if (Prepared.TryRemove(key, out var value))
                    await repository.Save(key, value).ConfigureAwait(false);
            }
        }
    }
}
