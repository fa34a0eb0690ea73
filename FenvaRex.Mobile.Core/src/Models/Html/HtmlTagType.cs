/*
 * HTML tag kinds the app tells apart: bold, font and link.
 */
namespace FenvaRex.Mobile.Core.Models.Html
{
    public enum HtmlTagType
    {
        Bold,
        Font,
        Link
    }
}
