/*
 * Holds a story Id, publish date and title as settable properties; a new instance reads 0,
 * DateTime.MinValue and null until a caller assigns them.
 */
using FenvaRex.Domain.Models.Interfaces;
using System;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Represents a headline.
    /// </summary>
    internal class Headline : IHeadline
    {
        private int _storyId;
        public int StoryId { get => _storyId; set { _storyId = value; } }

        private DateTime _publishDate;
        public DateTime PublishDate { get => _publishDate; set { _publishDate = value; } }

        private string _title;
        public string Title { get => _title; set { _title = value; } }
    }
}
