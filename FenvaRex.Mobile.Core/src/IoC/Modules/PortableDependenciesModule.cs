/*
 * Registers the portable services, the markets command holders and the quote repository, and
 * copies several instances into MvvmCross's container: each initializer runs when DryIoc resolves
 * its service and registers that same instance with Mvx, so Mvx code sees it only after the first
 * DryIoc resolve.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Extensions.CollectionViewModelExtensions.Implementations.Interfaces;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions.Implementations.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.CommandHolders;
using FenvaRex.Mobile.Core.Services.CommandHolders.Interfaces;
using FenvaRex.Domain.Adapter.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using DryIoc;
using MvvmCross;
using SOLRIRO.Mocks.MockServer.Common.Abstraction.MockProviders;
using Microsoft.Extensions.Caching.Memory;
using SOLRIRO.Shared.Infrastructure.IoC;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Domain.Adapter.Service.Interfaces;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	public class PortableDependenciesModule : IModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Load(IContainer container)
		{
			// A later resolve registers its instance with Mvx again, so Mvx holds the most
			// recently resolved one whenever resolves yield different instances.
			container.RegisterInitializer<ILocalizationProvider>((service, a) => {
				Mvx.IoCProvider.RegisterSingleton<ILocalizationProvider>(service);
			});

			// Built by hand from the user registration API service and the mock data provider, so
			// a change to its constructor must be made here too.
			container.RegisterDelegate<IDemoUserRegistrationService>(
				a => new DemoUserRegistrationService(
					a.Resolve<IUserRegistrationApiService>(),
					a.Resolve<IMockDataProvider>()
				)
			);

			container.RegisterInitializer<IThemeRepository>((service, context) => {
				Mvx.IoCProvider.RegisterSingleton(service);
			});

			RegisterMarketsCommandHolders(container);

			#region Quote Repository

			// No reuse is given, so whether each quote repository gets its own cache depends on
			// the container's default reuse.
			container.RegisterDelegate<IMemoryCache>(
				context => new MemoryCache(new MemoryCacheOptions())
			);
			container.RegisterDelegate<IQuoteRepository>(
				context => new QuoteRepository(
					context.Resolve<IMemoryCache>(),
					context.Resolve<IDateTimeService>()
				)
			);

			#endregion

			container.RegisterInitializer<INavigationServiceExtensionsService>(
				(service, a) => {
					Mvx.IoCProvider.RegisterSingleton(service);
				}
			);

			container.RegisterInitializer<ISelectableCollectionItemsHolderExtensionsService>(
				(service, a) => {
					Mvx.IoCProvider.RegisterSingleton(service);
				}
			);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static void RegisterMarketsCommandHolders(IRegistrator container)
		{
			container.Register<IEditGroupTextCommandHolderService, EditGroupTextCommandHolderService>();
			container.Register<ISelectMarketCommandHolderService, SelectMarketCommandHolderService>();
			container.Register<IMarketLongTapCommandHolderService, MarketLongTapCommandHolderService>();
			container.Register<INewCommentCommandHolderService, NewCommentCommandHolderService>();
			container.Register<ITransactionOptionsCommandHolderService, TransactionOptionsCommandHolderService>();
			container.Register<ISwipeCommandHolderService, SwipeCommandHolderService>();
			container.Register<IMarketRowTapHoldCommandHolderService, MarketRowTapHoldCommandHolderService>();
		}
	}
}
