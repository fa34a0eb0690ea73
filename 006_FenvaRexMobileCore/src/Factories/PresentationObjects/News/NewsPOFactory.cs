using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Mobile.Core.Actions.News.Interfaces;
using FenvaRex.Mobile.Core.Commands.News.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.News;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.News
{
    /// <summary>
    /// Builds the news feed; headline fetching, article open and close, the new-headlines prompt
    /// and scroll tracking are each supplied separately.
    /// </summary>
    public class NewsPOFactory : INewsPOFactory
    {
        private readonly IFetchHeadlinesAction _fetchHeadlinesAction;
        private readonly IOpenArticleCommandBuilder _openArticleCommandBuilder;
        private readonly ICloseArticleCommandBuilder _closeArticleCommandBuilder;
        private readonly INewHeadlinesCallToActionCommandBuilder _newHeadlinesCallToActionCommandBuilder;
        private readonly IScrolledCommandBuilder _scrolledCommandBuilder;
        private readonly IArticlePOFactory _articlePOFactory;
        /// <summary>
        /// Timers made here drive periodic work on the feed, so each feed owns its timers.
        /// </summary>
        private readonly ITimerWrapperFactory _timerWrapperFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NewsPOFactory(
            IFetchHeadlinesAction fetchHeadlinesAction,
            IOpenArticleCommandBuilder openArticleCommandBuilder,
            ICloseArticleCommandBuilder closeArticleCommandBuilder,
            INewHeadlinesCallToActionCommandBuilder newHeadlinesCallToActionCommandBuilder,
            IScrolledCommandBuilder scrolledCommandBuilder,
            IArticlePOFactory articlePOFactory,
            ITimerWrapperFactory timerWrapperFactory)
        {
            _fetchHeadlinesAction = fetchHeadlinesAction;
            _openArticleCommandBuilder = openArticleCommandBuilder;
            _closeArticleCommandBuilder = closeArticleCommandBuilder;
            _newHeadlinesCallToActionCommandBuilder = newHeadlinesCallToActionCommandBuilder;
            _scrolledCommandBuilder = scrolledCommandBuilder;
            _articlePOFactory = articlePOFactory;
            _timerWrapperFactory = timerWrapperFactory;
        }

        public INewsPO Build() => new NewsPO(_fetchHeadlinesAction, _openArticleCommandBuilder, _closeArticleCommandBuilder,
            _newHeadlinesCallToActionCommandBuilder, _scrolledCommandBuilder, _articlePOFactory, _timerWrapperFactory);
    }
}
