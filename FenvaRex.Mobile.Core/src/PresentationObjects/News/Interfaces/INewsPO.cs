using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.News.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces
{
    /// <summary>
    /// The news list of a market (or of all markets) with the article opened from it.
    /// </summary>
    public interface INewsPO : IPOBase
    {
        ICiConcurrentObservableCollection<IHeadlinePO> Items { get; }

        IArticlePO ArticlePO { get; }

        /// <summary>
        /// The market whose headlines are shown; the News market stands for all markets.
        /// </summary>
        IMarket Market { get; set; }

        bool IsShowingNewsForSingleMarket { get; }

        IFetchHeadlinesAction FetchHeadlinesAction { get; }

        IMvxAsyncCommand<IHeadlinePO> ItemSelectedCommand { get; }

        bool IsAtTheTop { get; set; }

        bool IsCallToActionVisible { get; set; }

        ICiInteraction<bool> ScrollToTopInteraction { get; }

        void Initialize();

        void Cleanup();
    }
}
