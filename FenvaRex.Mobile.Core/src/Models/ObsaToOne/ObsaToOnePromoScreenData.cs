/*
 * JSON shape of a promo screen; every property is nullable, so absent fields deserialize as null.
 */
using Newtonsoft.Json;

namespace FenvaRex.Mobile.Core.Models.ObsaToOne
{
    public class ObsaToOnePromoScreenData
    {
        [JsonProperty("ScreenHeader")]
        public string? ScreenHeader { get; set; }

        [JsonProperty("InformationText")]
        public string? InformationText { get; set; }

        [JsonProperty("BulletPoints")]
        public string[]? BulletPoints { get; set; }

        /// <summary>
        /// ReadMoreLink and CTAButton arrive as string arrays rather than single strings, like
        /// BulletPoints.
        /// </summary>
        [JsonProperty("ReadMoreLink")]
        public string[]? ReadMoreLink { get; set; }

        [JsonProperty("DisclaimerText")]
        public string? DisclaimerText { get; set; }

        [JsonProperty("CTAButton")]
        public string[]? CTAButton { get; set; }
    }
}
