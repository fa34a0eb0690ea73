using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Commands.Watchlists.Interfaces;
using Mapster;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Maps
{
	/// <summary>
	/// Registers the MarketPO mapping from the domain market.
	/// </summary>
	public class MarketPOMap : IMap
	{
		private readonly IMvxMessenger _messenger;
		private readonly IFormattedTextFactory _formattedTextFactory;
		private readonly IFeatureFlagsService _featureFlagsService;
		private readonly Func<INavigateToAddToWatchlistViewModelCommandBuilder> _navigateToAddToWatchlistViewModelCommandBuilderFactory;
		private IMvxAsyncCommand<IMarketPO> _addToWatchlistCommand;

		public MarketPOMap(IMvxMessenger messenger,
		                   IFormattedTextFactory formattedTextFactory,
		                   IFeatureFlagsService featureFlagsService,
		                   Func<INavigateToAddToWatchlistViewModelCommandBuilder> navigateToAddToWatchlistViewModelCommandBuilderFactory)
		{
			_messenger = messenger;
			_formattedTextFactory = formattedTextFactory;
			_featureFlagsService = featureFlagsService;
			_navigateToAddToWatchlistViewModelCommandBuilderFactory = navigateToAddToWatchlistViewModelCommandBuilderFactory;
		}

		/// <summary>
		/// One command for every row: it takes the row it is run for.
		/// </summary>
		private IMvxAsyncCommand<IMarketPO> AddToWatchlistCommand => _addToWatchlistCommand ??= _navigateToAddToWatchlistViewModelCommandBuilderFactory().BuildCommand();

		/// <summary>
		/// The row takes the domain market in its constructor, reads the name and prices from it
		/// and follows its price changes while subscribed.
		/// </summary>
		public void Register()
		{
			// From Domain model
			TypeAdapterConfig<IMarket, MarketPO>
				.NewConfig()
				.MapWith(source => new MarketPO(source) { AddToWatchlistCommand = AddToWatchlistCommand });
			TypeAdapterConfig<IMarket, IMarketPO>
				.NewConfig()
				.MapWith(source => new MarketPO(source) { AddToWatchlistCommand = AddToWatchlistCommand });
		}
	}
}
