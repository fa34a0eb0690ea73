/*
 * Describes one HTML tag found in text: its type, token, color and raw markup, the start and
 * length of its opening and closing parts, and a list of inner opening or closing positions. Add
 * appends an inner entry unless it equals the latest entry with the same closing flag.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Extensions;

namespace FenvaRex.Mobile.Core.Models.Html
{
    public class HtmlTag
    {
        private HtmlTagType _tagType;
        private string _token;
        private string _color;
        private string _raw;
        private int _startIndex;
        private int _length;
        private int _closingIndex;
        private int _closingLength;
        private List<InnerHtmlTag> _inner = new List<InnerHtmlTag>();

        public HtmlTagType TagType { get => _tagType; set => _tagType = value; }

        public string Token { get => _token; set => _token = value; }

        public string Color { get => _color; set => _color = value; }

        public string Raw { get => _raw; set => _raw = value; }

        public int StartIndex { get => _startIndex; set => _startIndex = value; }

        public int Length { get => _length; set => _length = value; }

        public int ClosingIndex { get => _closingIndex; set => _closingIndex = value; }

        public int ClosingLength { get => _closingLength; set => _closingLength = value; }

        public List<InnerHtmlTag> Inner { get => _inner; private set => _inner = value; }

        public void Add(int index, int length, bool isClosing)
        {
            // Only the latest entry of the same kind is checked, so an older duplicate is added
            // again: after (5,3,open) and (9,3,open), adding (5,3,open) compares against (9,3) and
            // appends.
            InnerHtmlTag lastInnerTag = _inner.LastOrDefault(t => t.IsClosing == isClosing);

            // Entries made here have Parent set to this tag, so the parent checks pass unless
            // Parent was reassigned through its public setter.
            if (lastInnerTag != null && SameTagValues(lastInnerTag, this))
            {
                return;
            }

            var tempInner = _inner.Copy();

            tempInner.Add(new InnerHtmlTag
            {
                IsClosing = isClosing,
                Index = index,
                Length = length,
                Parent = this,
            });

            _inner = tempInner;

            bool SameTagValues(InnerHtmlTag innerHtmlTag, HtmlTag parent)
            {
                // IsClosing always matches here, since the last entry was chosen by that flag.
                return innerHtmlTag.Index == index
                       && innerHtmlTag.Length == length
                       && innerHtmlTag.IsClosing == isClosing
                       && innerHtmlTag.Parent._startIndex == parent._startIndex
                       && innerHtmlTag.Parent._length == parent._length
                       && innerHtmlTag.Parent._closingIndex == parent._closingIndex
                       && innerHtmlTag.Parent._closingLength == parent._closingLength
                       && innerHtmlTag.Parent._token == parent._token
                       && innerHtmlTag.Parent._tagType == parent._tagType;
            }
        }
    }
}
