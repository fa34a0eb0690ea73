/*
 * Groups a list of preference key-value pairs for a save request.
 */
using System.Collections.Generic;

namespace SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Request
{
    public class SavePreferenceDTO
    {
        IList<PreferenceDTO> Preferences { get; set; }
    }
}
