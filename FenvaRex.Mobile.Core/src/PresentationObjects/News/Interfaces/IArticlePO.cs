using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces
{
    /// <summary>
    /// An opened news article: its headline, its story and the command that closes it.
    /// </summary>
    public interface IArticlePO : IPOBase
    {
        IMvxAsyncCommand CloseCommand { get; }

        IHeadlinePO HeadlinePO { get; set; }

        IStoryPO StoryPO { get; set; }

        bool IsVisible { get; set; }

        bool IsLoading { get; set; }
    }
}
