using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.News.Interfaces
{
    /// <summary>
    /// Builds the article panel of the news list around the command that closes it.
    /// </summary>
    public interface IArticlePOFactory
    {
        IArticlePO Create(IMvxAsyncCommand closeCommand);
    }
}
