using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response;

namespace FenvaRex.Domain.Adapter.Storages.Interfaces
{
    /// <summary>
    /// Keeps each user's preferences on the device, so reads after the first skip the network.
    /// </summary>
    public interface IPreferencesLocalStorage
    {
        PreferencesCollectionDTO GetPreferencesForUser(string username);
        void AddOrUpdate(string username, PreferencesCollectionDTO preferences);
        void UpdateSelectedPreference(string key, IPreference<string> value);
        Task ClearPreferencesForUser(string username);

        IList<string> GetStoredUsernames();
    }
}
