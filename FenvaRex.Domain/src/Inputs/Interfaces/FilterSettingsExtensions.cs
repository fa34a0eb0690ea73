using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Inputs.Interfaces
{
    /// <summary>
    /// The search filter settings against the configuration they started from, and as the client
    /// preferences they are kept in (one a filter, whether it is used).
    /// </summary>
    public static class FilterSettingsExtensions
    {
        public static string PreferenceKey(SearchFilters filter) => $"marketSearch_{filter}";

        public static bool HasChanges(this IFilterSettings settings, IFilterSettingsConfig initialConfig)
        {
            var current = settings.GetCurrentConfig();
            return initialConfig == null || current.Any(filter => !initialConfig.TryGetValue(filter.Key, out var used) || used != filter.Value);
        }

        public static void PrepareClientPreferences(this IFilterSettings settings)
        {
            foreach (var filter in settings.GetCurrentConfig())
                PreparedClientPreferences.Prepare(PreferenceKey(filter.Key), filter.Value.ToString());
        }
    }
}
