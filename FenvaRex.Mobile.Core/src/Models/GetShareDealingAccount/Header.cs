/*
 * Defines Json.NET models for a share dealing account promo: a header with title, subtitle and
 * description, and a section that pairs such a header with bullet items and a footer.
 */
using Newtonsoft.Json;

namespace FenvaRex.Mobile.Core.Models.GetShareDealingAccount
{
    public class Header
    {
        private string _title;

        private string _subtitle;

        private string _headerDescription;

        /// <summary>
        /// The explicit names match the C# names, so renaming a property keeps the JSON key.
        /// </summary>
        [JsonProperty("Title")]
        public string Title
        {
            get => _title;
            set => _title = value;
        }

        [JsonProperty("Subtitle")]
        public string Subtitle
        {
            get => _subtitle;
            set => _subtitle = value;
        }

        [JsonProperty("HeaderDescription")]
        public string HeaderDescription
        {
            get => _headerDescription;
            set => _headerDescription = value;
        }
    }

    public class PromoSection
    {
        private Header _header;

        private System.Collections.Generic.List<string> _bulletItems;

        private string _footer;

        /// <summary>
        /// Required.Always makes deserialization throw when Header, BulletItems or Footer is
        /// missing or null, while Header's own fields simply stay null when absent.
        /// </summary>
        [JsonProperty("Header", Required = Required.Always)]
        public Header Header
        {
            get => _header;
            set => _header = value;
        }

        [JsonProperty("BulletItems", Required = Required.Always)]
        public System.Collections.Generic.List<string> BulletItems
        {
            get => _bulletItems;
            set => _bulletItems = value;
        }

        [JsonProperty("Footer", Required = Required.Always)]
        public string Footer
        {
            get => _footer;
            set => _footer = value;
        }
    }
}
