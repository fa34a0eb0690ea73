using System;

namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// Headline of a news story.
    /// </summary>
    public interface IHeadline
    {
        /// <summary>
        /// Story identifier
        /// </summary>
        int StoryId { get; }

        /// <summary>
        /// Title of story
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Time and date story was issued
        /// </summary>
        DateTime PublishDate { get; }
    }
}
