using Newtonsoft.Json;

namespace FenvaRex.Mobile.Core.Models.GetShareDealingAccount
{
    /// <summary>
    /// Promo header that can only be set, with each JSON key named explicitly.
    /// </summary>
    public class Header
    {
        private string _title;

        private string _subtitle;

        private string _headerDescription;

        [JsonProperty("Title")]
        public string Title
        {
            set => _title = value;
        }

        [JsonProperty("Subtitle")]
        public string Subtitle
        {
            set => _subtitle = value;
        }

        [JsonProperty("HeaderDescription")]
        public string HeaderDescription
        {
            set => _headerDescription = value;
        }
    }

    public class PromoSection
    {
        private Header _header;

        private System.Collections.Generic.List<string> _bulletItems;

        private string _footer;

        /// <summary>
        /// Required.Always makes deserialization throw if the key is absent. A null value is also
        /// rejected.
        /// </summary>
        [JsonProperty("Header", Required = Required.Always)]
        public Header Header
        {
            set => _header = value;
        }

        [JsonProperty("BulletItems", Required = Required.Always)]
        public System.Collections.Generic.List<string> BulletItems
        {
            set => _bulletItems = value;
        }

        [JsonProperty("Footer", Required = Required.Always)]
        public string Footer
        {
            set => _footer = value;
        }
    }
}
