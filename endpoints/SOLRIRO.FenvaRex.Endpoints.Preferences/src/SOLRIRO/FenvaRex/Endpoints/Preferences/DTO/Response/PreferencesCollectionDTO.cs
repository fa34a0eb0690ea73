/*
 * Carries the preference list that Get returns and Save sends.
 */
using System.Collections.Generic;

namespace SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response
{
    public class PreferencesCollectionDTO
    {
        public IList<PreferenceDTO> Preferences { get; set; }
    }
}
