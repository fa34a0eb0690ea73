using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.Preferences
{
    /// <summary>
    /// Represents the FenvaRex preferences endpoint
    /// </summary>
    public interface IPreferencesEndpoint
    {
        /// <summary>
        /// Retrieves preferences for specified names
        /// </summary>
        /// <param name="preferences">preference keys to retrieve</param>
        /// <returns>preference values</returns>
        [Get("/tradingapi/v2/preference")]
        Task<PreferencesCollectionDTO> Get(params string[] preferences);

        /// <summary>
        /// Deletes preferences by key name(s)
        /// </summary>
        /// <param name="preferences">preference keys to delete</param>
        [Delete("/tradingapi/v2/preference")]
        Task Delete(params string[] preferences);

        /// <summary>
        /// Saves preference with specified name and value
        /// </summary>
        /// <param name="preferencesCollectionDTO">preferences(name, value) to save</param>
        [Post("/tradingapi/v2/preference/save")]
        Task Save(PreferencesCollectionDTO preferencesCollectionDTO);
    }
}
