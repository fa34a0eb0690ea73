/*
 * Combines full text with a list of hyperlinks into FormattedText that carries those links.
 */
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Models.FormattedText;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Services.Interfaces;

public interface IHyperLinkExtractorService
{
    FormattedText GetFormattedTextWithHyperlinks(string fullText, List<Hyperlink> hyperlinks);
}
