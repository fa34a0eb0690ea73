/*
 * One opening or closing marker at an index and length, linked to the HtmlTag that owns it.
 */
namespace FenvaRex.Mobile.Core.Models.Html;

public class InnerHtmlTag
{
    public bool IsClosing { get; set; }
    public int Index { get; set; }
    public int Length { get; set; }
    public HtmlTag Parent { get; set; } = null!;
}
