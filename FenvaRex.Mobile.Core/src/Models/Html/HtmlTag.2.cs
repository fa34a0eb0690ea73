/*
 * Describes one HTML tag in a text by its opening and closing positions and lengths, plus its
 * type, token, colour and raw markup. Add records inner markers that point back to this tag.
 */
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Models.Html;

public class HtmlTag
{
    public List<InnerHtmlTag> Inner { get; private set; } = new();

    public HtmlTagType TagType { get; set; } 
    public string? Token { get; set; }
    public string? Color { get; set; }
    public string? Raw { get; set; }
    public int StartIndex { get; set; }
    public int Length { get; set; }
    public int ClosingIndex { get; set; }
    public int ClosingLength { get; set; }

    public void Add(int index, int length, bool isClosing)
    {
        Inner.Add(new InnerHtmlTag {Index = index, Length = length, Parent = this, IsClosing = isClosing});
    }
    
    /// <summary>
    /// The copy shares the same Inner list. Markers added to either tag show up in both, and they
    /// keep this tag as Parent.
    /// </summary>
    public HtmlTag Copy(int? openingIndex = null, int? closingIndex = null)
    {
        return new HtmlTag
        {
            TagType = TagType,
            Token = Token,
            Color = Color,
            Raw = Raw,
            StartIndex = openingIndex ?? StartIndex,
            Length = Length,
            ClosingIndex = closingIndex ?? ClosingIndex,
            ClosingLength = ClosingLength,
            Inner = Inner
        };
    }
}
