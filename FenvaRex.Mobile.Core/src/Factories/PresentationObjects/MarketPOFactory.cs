/*
 * Builds a market presentation object from a market id. It awaits the markets repository's lookup
 * and wraps whatever comes back. The constructor keeps four injected services in readonly fields
 * for the life of the factory.
 */
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Domain.Repositories.Interfaces;
using MvvmCross.Plugin.Messenger;
using System.Runtime.CompilerServices;
using SOLRIRO.Shared.Abstractions.Services;
namespace FenvaRex.Mobile.Core.Factories.PresentationObjects
{
    /// <summary>
    /// Market presentation objects draw on a messenger, a text formatter, the feature-flags
    /// service and the markets repository, which gives the market by its id.
    /// </summary>
    public class MarketPOFactory : IMarketPOFactory
    {
        private readonly IMvxMessenger _messenger;
        private readonly IMarketsRepository _marketsRepository;
        private readonly IFormattedTextFactory _formattedTextFactory;
        private readonly IFeatureFlagsService _featureFlagsService;

        /// <summary>
        /// NoInlining keeps the JIT from inlining this constructor into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPOFactory(
            IMvxMessenger messenger, 
            IFormattedTextFactory formattedTextFactory,
            IMarketsRepository marketsRepository,
            IFeatureFlagsService featureFlagsService)
        {
            _messenger = messenger;
            _marketsRepository = marketsRepository;
            _formattedTextFactory = formattedTextFactory;
            _featureFlagsService = featureFlagsService;
        }

        /// <summary>
        /// This is asynchronous because the repository lookup is awaited. MarketPO receives the
        /// repository's answer as it stands, and nothing here checks for an id the repository does
        /// not know.
        /// </summary>
        public async Task<IMarketPO> Create(int marketId)
        {
            return new MarketPO(await _marketsRepository.GetMarketById(marketId));
        }
    }
}
