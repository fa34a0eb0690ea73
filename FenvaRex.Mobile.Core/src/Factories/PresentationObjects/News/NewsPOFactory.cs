/*
 * Assembles news list presentation objects. Build calls each of the five Func fields and hands the
 * results, together with the article and timer wrapper factories, to a new NewsPO; the constructor
 * only stores its dependencies.
 */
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
    public class NewsPOFactory : INewsPOFactory
    {
        /// <summary>
        /// Build calls this once per list, so the field holds a way to obtain the action rather
        /// than one shared action.
        /// </summary>
        private readonly Func<IFetchHeadlinesAction> _fetchHeadlinesAction;
        private readonly Func<IOpenArticleCommandBuilder> _openArticleCommandBuilder;
        private readonly Func<ICloseArticleCommandBuilder> _closeArticleCommandBuilder;
        private readonly Func<INewHeadlinesCallToActionCommandBuilder> _newHeadlinesCallToActionCommandBuilder;
        private readonly Func<IScrolledCommandBuilder> _scrolledCommandBuilder;
        /// <summary>
        /// Held directly, unlike the Funcs above, so this and the timer wrapper factory are the
        /// same instances in every NewsPO.
        /// </summary>
        private readonly IArticlePOFactory _articlePOFactory;
        private readonly ITimerWrapperFactory _timerWrapperFactory;

        /// <summary>
        /// Parameter order matches the field order and, for the five Funcs, the order in which
        /// Build passes their results to NewsPO.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NewsPOFactory(
            Func<IFetchHeadlinesAction> fetchHeadlinesAction,
            Func<IOpenArticleCommandBuilder> openArticleCommandBuilder,
            Func<ICloseArticleCommandBuilder> closeArticleCommandBuilder,
            Func<INewHeadlinesCallToActionCommandBuilder> newHeadlinesCallToActionCommandBuilder,
            Func<IScrolledCommandBuilder> scrolledCommandBuilder,
            IArticlePOFactory articlePOFactory,
            ITimerWrapperFactory timerWrapperFactory)
        {
            // Storing the Funcs does not invoke them; nothing is obtained from them until Build.
            _fetchHeadlinesAction = fetchHeadlinesAction;
            _openArticleCommandBuilder = openArticleCommandBuilder;
            _closeArticleCommandBuilder = closeArticleCommandBuilder;
            _newHeadlinesCallToActionCommandBuilder = newHeadlinesCallToActionCommandBuilder;
            _scrolledCommandBuilder = scrolledCommandBuilder;
            _articlePOFactory = articlePOFactory;
            _timerWrapperFactory = timerWrapperFactory;
        }

        /// <summary>
        /// Each list gets its own fetch action and command builders, as they keep the list they are given.
        /// </summary>
        public INewsPO Build() => new NewsPO(_fetchHeadlinesAction(), _openArticleCommandBuilder(), _closeArticleCommandBuilder(),
            _newHeadlinesCallToActionCommandBuilder(), _scrolledCommandBuilder(), _articlePOFactory, _timerWrapperFactory);
    }
}
