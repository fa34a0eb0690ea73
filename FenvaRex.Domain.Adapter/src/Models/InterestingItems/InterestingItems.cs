/*
 * Plain data holders: a link item wrapping a title and link pair, and a message that pairs a title
 * with a body.
 */
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Models.InterestingItems
{
    public class InterestingItemsLink
    {
        private LinkData _data;

        public LinkData Data
        {
            [SourceTrace] get => _data;
            [SourceTrace] set => _data = value;
        }
    }

    public class LinkData
    {
        private string _title;
        private string _link;

        public string Title
        {
            [SourceTrace] get => _title;
            [SourceTrace] set => _title = value;
        }

        public string Link
        {
            [SourceTrace] get => _link;
            [SourceTrace] set => _link = value;
        }
    }

    /// <summary>
    /// Title and body are fixed at construction and have no setters, so a different message needs a
    /// new instance.
    /// </summary>
    public class Message
    {
        public Message(string title, string body)
        {
            Title = title;
            Body = body;
        }

        public string Title { [SourceTrace] get; }

        public string Body { [SourceTrace] get; }
    }
}
