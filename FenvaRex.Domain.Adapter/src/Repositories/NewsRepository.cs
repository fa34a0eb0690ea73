/*
 * Reads news headlines and stories from the news endpoint and maps them to domain interfaces. The
 * culture repository supplies the culture id for both headline calls. For general headlines it
 * also supplies a language code, which is derived from its current culture code on every call, so
 * a culture change takes effect on the next request.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.News;
using System.Globalization;

namespace FenvaRex.Domain.Adapter.Repositories
{
    /// <summary>
    /// Handles news of the given market or headlines based on user preferences.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class NewsRepository : INewsRepository
    {
        /// <summary>
        /// Caps both headline requests at 50 items; story requests take no limit.
        /// </summary>
        const int MaxResults = 50;

        readonly IInterestingItemsRepository _interestingItemsRepository;
        readonly INewsEndpoint _newsEndpoint;
        readonly ICulturesRepository _culturesRepository;
        readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NewsRepository(INewsEndpoint newsEndpoint, IInterestingItemsRepository interestingItemsRepository,
            ICulturesRepository culturesRepository, IMapper mapper)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _newsEndpoint = newsEndpoint;
            _culturesRepository = culturesRepository;
            _mapper = mapper;
        }

        /// <summary>
        /// Rebuilt on each read. For example, culture code "en-GB" gives ThreeLetterISOLanguageName
        /// "eng" and so "ENG". An unrecognised culture code makes the CultureInfo constructor
        /// throw.
        /// </summary>
        private string Region => new CultureInfo(_culturesRepository.CultureCode).ThreeLetterISOLanguageName.ToUpper();

        public async Task<IEnumerable<IHeadline>> GetHeadlines(CancellationToken cancellationToken)
        {
            var response = await _newsEndpoint.GetHeadlines(Region, _culturesRepository.CultureId, MaxResults, cancellationToken);
            var headlines = _mapper.Map<IEnumerable<IHeadline>>(response.Headlines);
            return headlines;
        }

        public async Task<IEnumerable<IHeadline>> GetHeadlines(IMarket market, CancellationToken cancellationToken)
        {
            // Market headlines are requested by market id and culture id only; no language code is
            // sent, unlike the general headlines.
            var response =
                await _newsEndpoint.GetMarketReportHeadlines(market.Id, _culturesRepository.CultureId, MaxResults, cancellationToken);
            var headlines = _mapper.Map<IEnumerable<IHeadline>>(response.Headlines);
            return headlines;
        }
        
        public async Task<IStory> GetStory(int storyId, CancellationToken cancellationToken)
        {
            var response = await _newsEndpoint.GetStory(storyId, cancellationToken);
            var story = _mapper.Map<IStory>(response);
            return story;
        }
    }
}
