using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.Json;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// The crypto services provider's disclaimer as the server's interesting item holds it (JSON): its parts, and the
    /// full disclosure as HTML.
    /// </summary>
    [TypeConverter(typeof(ZeroHashFullDisclaimerDataConverter))]
    public class ZeroHashFullDisclaimerData
    {
        public string TopDisclaimer { get; set; }
        public string Address { get; set; }
        public string ContactInfo { get; set; }
        public string BottomDisclaimer { get; set; }
        public string FullDisclosure { get; set; }
    }

    public class ZeroHashFullDisclaimerDataConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) =>
            JsonSerializer.Deserialize<ZeroHashFullDisclaimerData>((string)value, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
    }
}
