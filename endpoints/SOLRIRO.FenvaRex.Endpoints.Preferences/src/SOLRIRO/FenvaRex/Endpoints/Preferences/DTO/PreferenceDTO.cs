/*
 * Holds one preference as a key and its string value.
 */
namespace SOLRIRO.FenvaRex.Endpoints.Preferences.DTO
{
    public class PreferenceDTO
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
