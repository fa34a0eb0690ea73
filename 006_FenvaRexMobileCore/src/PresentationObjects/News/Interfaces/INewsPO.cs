using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces
{
    /// <summary>
    /// The news list of a market (or of all markets) with the article opened from it.
    /// </summary>
    public interface INewsPO : IPOBase
    {
        ICiConcurrentObservableCollection<IHeadlinePO> Items { get; }

        IArticlePO ArticlePO { get; }
    }
}
