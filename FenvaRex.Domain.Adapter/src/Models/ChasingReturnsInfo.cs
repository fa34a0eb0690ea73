/*
 * Holds chasing returns settings read from JSON: a web address, terms and conditions text and an
 * API address.
 */
using FenvaRex.Domain.Adapter.Models.Interfaces;
using Newtonsoft.Json;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Models
{
    public class ChasingReturnsInfo : IChasingReturnsInfo
    {
        private string _url;
        private string _termsAndConditionsText;
        private string _apiUrl;

        /// <summary>
        /// The JSON names differ from the property names, so Newtonsoft.Json binds Web_Url, Tc_Text
        /// and Api_Url to these properties when reading and writing.
        /// </summary>
        [JsonProperty("Web_Url")]
        public string Url
        {
            [SourceTrace] get => _url;
            [SourceTrace] set => _url = value;
        }

        [JsonProperty("Tc_Text")]
        public string TermsAndConditionsText
        {
            [SourceTrace] get => _termsAndConditionsText;
            [SourceTrace] set => _termsAndConditionsText = value;
        }

        [JsonProperty("Api_Url")]
        public string ApiUrl
        {
            [SourceTrace] get => _apiUrl;
            [SourceTrace] set => _apiUrl = value;
        }
    }
}
