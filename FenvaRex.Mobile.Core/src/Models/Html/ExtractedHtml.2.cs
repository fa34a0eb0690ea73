/*
 * Pairs a text with a list of HTML tags that describe it.
 */
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Models.Html;

public class ExtractedHtml(string text, IList<HtmlTag> tags)
{
    public string Text { get; } = text;
    public IList<HtmlTag> Tags { get; } = tags;
}
