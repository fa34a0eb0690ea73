using SOLRIRO.Common;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using Mapster;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.Shared.Abstractions.Extensions;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Maps domain markets to the search result presentation object.
    /// </summary>
    public class SearchMarketPOMap : IMap
    {
        private readonly IMvxMessenger _messenger;
        private readonly IFormattedTextFactory _formattedTextFactory;
        private readonly IFeatureFlagsService _featureFlagsService;

        public SearchMarketPOMap(IMvxMessenger messenger,
                                 IFormattedTextFactory formattedTextFactory,
                                 IFeatureFlagsService featureFlagsService)
        {
            _messenger = messenger;
            _formattedTextFactory = formattedTextFactory;
            _featureFlagsService = featureFlagsService;
        }

        /// <summary>
        /// The search row takes the found domain market in its constructor.
        /// </summary>
        public void Register()
        {
			// From Domain model
			TypeAdapterConfig<IMarket, SearchMarketPO>
				.NewConfig()
				.MapWith(source => new SearchMarketPO(source));
			TypeAdapterConfig<IMarket, ISearchMarketPO>
				.NewConfig()
				.MapWith(source => new SearchMarketPO(source));
		}
    }
}
