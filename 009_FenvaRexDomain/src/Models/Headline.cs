using FenvaRex.Domain.Models.Interfaces;
using System;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Represents a headline.
    /// </summary>
    internal class Headline : IHeadline
    {
        /// <summary>
        /// Set-only like the other members; the field is never read in this class.
        /// </summary>
        private int _storyId;
        public int StoryId { set { _storyId = value; } }

        private DateTime _publishDate;
        public DateTime PublishDate { set { _publishDate = value; } }

        private string _title;
        public string Title { set { _title = value; } }
    }
}
