/*
 * Declares a story by id, with its content and an HTML form of it.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IStory
    {       
        int StoryId { get; }
        string Content { get; }
        string ContentInHtml { get; }
    }
}
