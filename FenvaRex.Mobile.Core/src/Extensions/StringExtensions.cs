using FenvaRex.Mobile.Core.Helpers;
namespace FenvaRex.Mobile.Core.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// Returns only the text that HtmlHelper.ExtractTags leaves after removing tags.
    /// </summary>
    public static string WithoutHtmlTags(this string value)
    {
        return HtmlHelper.ExtractTags(value).Text;
    }

    /// <summary>
    /// Reads "true"/"false" (any case, surrounding spaces allowed); null or other text gives false.
    /// </summary>
    public static bool TryParseBool(this string value, out bool result) => bool.TryParse(value?.Trim(), out result);

    /// <summary>
    /// The text with its first letter upper case and the rest lower case.
    /// </summary>
    public static string SentenceCase(this string value) =>
        string.IsNullOrEmpty(value) ? value : char.ToUpperInvariant(value[0]) + value.Substring(1).ToLowerInvariant();

    /// <summary>
    /// The text with each space replaced by an underscore ("Trade Ticket" gives "Trade_Ticket").
    /// </summary>
    public static string ReplaceSpaceWithUnderscore(this string value) => value?.Replace(' ', '_');
}
