/*
 * Registers startup services: the config and feature flag services are copied into MvvmCross's
 * container when DryIoc resolves them, the dependency manager flows the other way from Mvx into
 * DryIoc, the streaming client comes from a delegate, and the dummy service is a singleton.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Services.Interfaces;
using FenvaRex.Domain.Models.Responses.Interfaces;
using FenvaRex.Mobile.Core.Building.DraleliaSettingsBuilders;
using FenvaRex.Mobile.Core.Resolvers.DraleliaAdapterResolvers;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Domain.Adapter.Services.Pools;
using DryIoc;
using MvvmCross;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.Services.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.ClientStartup.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.ClientStartup.Models.Enums;
using SOLRIRO.FenvaRex.Endpoints.ClientStartup.Models.Requests;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Services.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Watchlist.Services.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Models;
using SOLRIRO.Shared.Abstractions.Extensions;
using SOLRIRO.OLD.Logging;
using SOLRIRO.Shared.Abstractions.Services;
using SOLRIRO.Shared.Infrastructure.IoC;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.Watchlists.Ioc.Interfaces;
using FenvaRex.Mobile.Core.Services.Anchors;
using SOLRIRO.FenvaRex.Endpoints.Messages.Services.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using MapsterMapper;
using DryIoc.Messages;
using FenvaRex.Domain.Events;
using SOLRIRO.Trading.Contract;
using FenvaRex.Domain.Adapter.Strategies;
using FenvaRex.Domain.Adapter.Mapping;
using FenvaRex.Domain.Adapter.EventHandling.Consumers;
using FenvaRex.Mobile.BackdoorsLog.Interfaces;
using FenvaRex.Mobile.Core.Models.Preferences;
using FenvaRex.Domain.Adapter.Services;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	public class StartupModule : IModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Load(IContainer container)
		{
			// The initializer runs on each DryIoc resolve of the service, so Mvx gets the config
			// service only after something resolves it from DryIoc.
			container.RegisterInitializer<IConfigService>((service, context) => {
				Mvx.IoCProvider.RegisterSingleton(service);
			});

			container.RegisterInitializer<IFeatureFlagsService>((service, context) => {
				Mvx.IoCProvider.RegisterSingleton(service);
			});

			// Mvx must already hold a dependency manager when this first runs; singleton reuse
			// means Mvx is asked once and DryIoc keeps that instance.
			container.RegisterDelegate<IDependencyManager>(
				a => Mvx.IoCProvider.Resolve<IDependencyManager>(),
				Reuse.Singleton
			);

			// Resolving the streaming client resolves each of these nine dependencies in order, so
			// any one the container cannot build makes the resolve fail.
			container.RegisterDelegate<IStreamingClient>(a => {
				var streamingClientInitializer = a.Resolve<IStreamingClientInitializer>();
				var draleliaBuilder = a.Resolve<IDraleliaSettingsBuilder>();
				// HaltableSemaphore is resolved by its class, so it needs a registration under
				// that concrete type.
				var isRequestSentSemaphore = a.Resolve<HaltableSemaphore>();
				var logger = a.Resolve<ICustomLogger<IStreamingClient>>();
				var bridgeRepository = a.Resolve<IBridgeRepository>();
				var features = a.Resolve<IFeaturesRepository>();
				var watchlistsRepository = a.Resolve<IWatchlistsRepository>();
				var directMarketAccessConfigurationRepository = a.Resolve<IDirectMarketAccessConfigurationRepository>();
				var lightstreamServerAddressResolver = a.Resolve<ILightstreamServerAddressResolver>();

				return null;
			});

			// Singleton reuse gives every resolve of IDummyService the same instance for the life
			// of the container.
			container.Register<IDummyService, DummyService>(Reuse.Singleton);
		}
	}
}
