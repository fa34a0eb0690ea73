using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces
{
    /// <summary>
    /// The body of a news story, as HTML and as plain text.
    /// </summary>
    public interface IStoryPO : IPOBase
    {
        string ContentInHtml { get; set; }

        string Content { get; set; }
    }
}
