using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using Mapster;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Maps
{
	/// <summary>
	/// Registers the MarketPO mappings from three sources (the domain market, the streamed
	/// level-one quote and the watchlist market), plus a reverse mapping to the watchlist market.
	/// </summary>
	public class MarketPOMap : IMap
	{
		private readonly IMvxMessenger _messenger;
		private readonly IMarketCommandsHolder _marketCommands;
		private readonly IFormattedTextFactory _formattedTextFactory;
		private readonly IWatchlistMarketFactory _watchlistMarketFactory;
		private readonly IFeatureFlagsService _featureFlagsService;

		public MarketPOMap(IMvxMessenger messenger,
		                   IMarketCommandsHolder marketCommands,
		                   IFormattedTextFactory formattedTextFactory,
		                   IWatchlistMarketFactory watchlistMarketFactory,
		                   IFeatureFlagsService featureFlagsService)
		{
			_messenger = messenger;
			_marketCommands = marketCommands;
			_formattedTextFactory = formattedTextFactory;
			_watchlistMarketFactory = watchlistMarketFactory;
			_featureFlagsService = featureFlagsService;
		}

		/// <summary>
		/// Each Ignore leaves view state such as selection, expansion and subscription untouched,
		/// so remapping a price update onto an existing object keeps what the screen has set. Add
		/// any new view-only property to all three Ignore lists.
		/// </summary>
		public void Register()
		{
			// From Domain model
			TypeAdapterConfig<Domain.Models.Markets.Market, MarketPO>
				.NewConfig()
				.Map(destination => destination.Headline, source => source.MarketName)
				.Map(destination => destination.HasLimits, source => source.TradingStatus.HasLimits())
			    .Map(destination => destination.HasBuyCommand, source => source.TradingStatus.HasBuyCommand())
				.Map(destination => destination.HasSellCommand, source => source.TradingStatus.HasSellCommand())
                .Map(destination => destination.CanDisplayWatchlistActions, source => _featureFlagsService.CanDisplayWatchlistActions())
                .Map(destination => destination.ConnectionStatus, source => source.IsOnline ? DraleliaConnectionState.Connected : DraleliaConnectionState.Disconnected)
                .Ignore(destination => destination.ShouldBeSelected)
                .Ignore(destination => destination.IsSelected)
				.Ignore(destination => destination.IsExpanded)
				.Ignore(destination => destination.MarketCommands)
				.Ignore(destination => destination.IsCommentaryLinkVisible)
				.Ignore(destination => destination.IsPositionWarningViewVisible)
				.Ignore(destination => destination.IsOptionPositionVisible)
				.Ignore(destination => destination.ContainsMarketsWithNextMarket)
				.Ignore(destination => destination.HasValidLocalExpiryDateTimeFormat)
				.Ignore(destination => destination.IsSubscribed)
				.Ignore(destination => destination.HasWatchlistListMembership);

			// From Dralelia object
			TypeAdapterConfig<Domain.Models.Dralelia.QuoteLevel1, MarketPO>
				.NewConfig()
				.Ignore(destination => destination.ShouldBeSelected)
				.Ignore(destination => destination.IsSelected)
				.Ignore(destination => destination.IsExpanded)
				.Ignore(destination => destination.MarketCommands)
				.Ignore(destination => destination.IsCommentaryLinkVisible)
				.Ignore(destination => destination.IsPositionWarningViewVisible)
				.Ignore(destination => destination.IsOptionPositionVisible)
				.Ignore(destination => destination.ContainsMarketsWithNextMarket)
				.Ignore(destination => destination.HasValidLocalExpiryDateTimeFormat)
				.Ignore(destination => destination.IsSubscribed)
				.Ignore(destination => destination.HasWatchlistListMembership)
				.Map(destination => destination.QuoteAvailability, source => _formattedTextFactory.ToMarketQuoteAvailability(source.IsQuoteAvailable))
				.Map(destination => destination.TradingStatus,
				     source => !source.Id
				                      .Equals(SOLRIRO.Common.Constants.Prices.TotalGiveUpMarketTwitterId) ?
					               SOLRIRO.Common.Constants.Market.TradingStatus.TradingOpen :
					               SOLRIRO.Common.Constants.Market.TradingStatus.NotTradable);

			// From watchlists API
			TypeAdapterConfig<Domain.Models.Interfaces.IWatchlistMarket, MarketPO>
				.NewConfig()
				.Ignore(destination => destination.ShouldBeSelected)
				.Ignore(destination => destination.IsSelected)
				.Ignore(destination => destination.IsExpanded)
				.Ignore(destination => destination.MarketCommands)
				.Ignore(destination => destination.IsCommentaryLinkVisible)
				.Ignore(destination => destination.IsPositionWarningViewVisible)
				.Ignore(destination => destination.IsOptionPositionVisible)
				.Ignore(destination => destination.ContainsMarketsWithNextMarket)
				.Ignore(destination => destination.HasValidLocalExpiryDateTimeFormat)
				.Ignore(destination => destination.IsSubscribed)
				.Ignore(destination => destination.HasWatchlistListMembership)
	            .Ignore(destination => destination.ConnectionStatus)
				.Map(destination => destination.BasicInformation, source => source.MarketId)
				.Map(destination => destination.HasLimits, source => source.TradingStatus.HasLimits())
				.Map(destination => destination.HasBuyCommand, source => source.TradingStatus.HasBuyCommand())
				.Map(destination => destination.HasSellCommand, source => source.TradingStatus.HasSellCommand());

			// Destination to Source mapping
			TypeAdapterConfig<MarketPO, Domain.Models.Interfaces.IWatchlistMarket>
				.NewConfig()
				.Map(destination => destination.MarketId, source => source.BasicInformation);
		}
	}
}
