/*
 * Records one opening or closing position inside an HtmlTag: whether it closes, its index and
 * length, and the HtmlTag it belongs to, which HtmlTag.Add sets to itself.
 */
namespace FenvaRex.Mobile.Core.Models.Html
{
    public class InnerHtmlTag
    {
        private bool _isClosing;
        private int _index;
        private int _length;
        private HtmlTag _parent;

        public bool IsClosing { get => _isClosing; set => _isClosing = value; }

        public int Index { get => _index; set => _index = value; }

        public int Length { get => _length; set => _length = value; }

        public HtmlTag Parent { get => _parent; set => _parent = value; }
    }
}
