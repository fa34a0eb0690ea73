/*
 * Loads headlines for either one market or all markets, depending on the news object's flag, and
 * sorts them newest first. Each headline is mapped to a presentation object, and the result
 * replaces the news items. When the first-time flag is true, only the single newest headline is
 * kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.News.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.News
{
    public class FetchHeadlinesAction
        : GuardedDataContextAction<INewsPO, IMarket>,
          IFetchHeadlinesAction
    {
        private readonly INewsRepository _newsRepository;
        private readonly IMapper _mapper;
        private bool _isFetchingArticlesForTheFirstTime;

        public FetchHeadlinesAction(
            INewsRepository newsRepository,
            IMapper mapper)
        {
            _newsRepository = newsRepository;
            _mapper = mapper;
        }

        /// <summary>
        /// Turns off long-operation notification for this action.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;

        private async Task<IEnumerable<IHeadline>> GetHeadlines(
            IMarket market)
        {
            // The News market stands for all markets' headlines.
            var retrievedHeadlines = DataContext.IsShowingNewsForSingleMarket
                ? await _newsRepository.GetHeadlines(market, CancellationToken.None)
                : await _newsRepository.GetHeadlines(CancellationToken.None);

            var sortedHeadlines = retrievedHeadlines.OrderByDescending(x => x.PublishDate);
            // Take(1) on the descending order keeps the newest headline; for example, publish
            // dates 3, 1, 2 sort to 3, 2, 1, and only 3 is kept.
            return _isFetchingArticlesForTheFirstTime ? sortedHeadlines.Take(1) : sortedHeadlines;
        }

        /// <summary>
        /// Shows the market's headlines, newest first, in the news presentation object.
        /// </summary>
        protected override async Task Execute(IMarket parameter, CancellationToken cancellationToken = default)
        {
            var headlines = await GetHeadlines(parameter);
            // The mapped headlines are turned into a list before ReplaceWith, so all mapping
            // finishes before the collection changes.
            DataContext.Items.ReplaceWith(headlines.Select(headline => _mapper.Map<IHeadline, IHeadlinePO>(headline)).ToList());
        }
    }
}
