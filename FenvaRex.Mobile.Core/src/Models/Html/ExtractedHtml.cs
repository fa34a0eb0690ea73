/*
 * Pairs text taken from HTML with the list of tags found in it; both references are kept exactly
 * as passed in.
 */
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Models.Html
{
    public class ExtractedHtml
    {
        private readonly string _text;
        private readonly IList<HtmlTag> _tags;

        public ExtractedHtml(string text, IList<HtmlTag> tags)
        {
            _text = text;
            _tags = tags;
        }

        public string Text => _text;

        public IList<HtmlTag> Tags => _tags;
    }
}
