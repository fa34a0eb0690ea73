/*
 * JSON shape of a banner, in which the Header field maps onto Title.
 */
using Newtonsoft.Json;

namespace FenvaRex.Mobile.Core.Models.ObsaToOne
{
    public class ObsaToOneBannerData
    {
        [JsonProperty("Header")]
        public string? Title { get; set; }

        [JsonProperty("Text")]
        public string? Text { get; set; }
    }
}
