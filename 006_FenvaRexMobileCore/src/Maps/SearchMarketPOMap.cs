using SOLRIRO.Common;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Charts;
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
        private readonly ISearchMarketCommandsHolder _searchMarketCommands;
        private readonly IFormattedTextFactory _formattedTextFactory;
        private readonly IFeatureFlagsService _featureFlagsService;

        public SearchMarketPOMap(IMvxMessenger messenger,
                                 IFormattedTextFactory formattedTextFactory,
                                 ISearchMarketCommandsHolder searchMarketCommands,
                                 IFeatureFlagsService featureFlagsService)
        {
            _messenger = messenger;
            _searchMarketCommands = searchMarketCommands;
            _formattedTextFactory = formattedTextFactory;
            _featureFlagsService = featureFlagsService;
        }

        /// <summary>
        /// Selection state is ignored so that remapping keeps what the user selected, and the
        /// feature flag is read on every mapping.
        /// </summary>
        public void Register()
        {
			// From Domain model
			TypeAdapterConfig<Domain.Models.Markets.Market, SearchMarketPO>
				.NewConfig()
                .Map(destination => destination.Headline, source => source.MarketName)
                .Map(destination => destination.HasLimits,
                     source => source.TradingStatus.HasLimits())
                .Map(destination => destination.HasBuyCommand,
                     source => source.TradingStatus.HasBuyCommand())
                .Map(destination => destination.HasSellCommand,
                     source => source.TradingStatus.HasSellCommand())
                .Map(destination => destination.CanDisplayWatchlistActions,
                     source => _featureFlagsService.CanDisplayWatchlistActions())
                .Ignore(destination => destination.IsSelected)
                .Ignore(destination => destination.ShouldBeSelected);
		}
    }
}
