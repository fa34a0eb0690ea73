using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Repositories;
using FenvaRex.Domain.Adapter.Repositories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Subscriptions;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using Microsoft.Extensions.Caching.Memory;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.IoC.Modules.Base;
using DryIoc;
using Mapster;
using MapsterMapper;
using MvvmCross;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	/// <summary>
	/// Marks which assembly this module sweeps; the attribute only stores the name.
	/// </summary>
	[AssemblyName("FenvaRex.Domain.Adapter")]
	public class AdapterAssemblyModule : AssemblyModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void RegisterAssemblies()
		{
			// The adapter-wide mapper is a singleton built over the global Mapster settings, so
			// mapping rules added to those settings are seen by every resolve.
			LifeSpanAssemblyKind.UsingRegex(assembly => {
				Container.RegisterDelegate<IMapper>(_ => new Mapper(TypeAdapterConfig.GlobalSettings), Reuse.Singleton);

				Container.RegisterInstanceAssemblySweep(assembly, reuse: Reuse.Singleton);

				Container.RegisterCastorAssemblySweep(assembly);
				// Repository listeners and strategies are registered inside the same assembly
				// callback, after the instance and castor sweeps.
				RegisterPoolsLSUpdatesListeners();
				RegisterStrategies();
				// The streamed updates' processors are marked for manual registration: one of each, shared by
				// the pools' listeners, the maps and the actions.
				Container.RegisterMany(assembly.GetTypes().Where(type => type.Name.EndsWith("DraleliaUpdatesListenerProcessor")), Reuse.Singleton);
				// The sweep keeps one pool under the refresh interface they share; the account switch's list holds every pool of it.
				Container.RegisterDelegate<IList<IRefreshTransactionHandler>>(c => assembly.GetTypes().Where(type => type.IsClass && !type.IsAbstract && typeof(IRefreshTransactionHandler).IsAssignableFrom(type))
					.Select(type => (IRefreshTransactionHandler)c.Resolve(type)).ToList());
				// The quote repository (marked for manual registration) over a quote subscription of the quote manager, each
				// resolve with its own cache, as the portable module registers it.
				Container.RegisterDelegate<IQuoteRepository>(c => new QuoteRepository(new QuoteSubscription(c.Resolve<IQuoteSubscriptionManager>(), c.Resolve<ITaskFactory>(),
					c.Resolve<ITimeSpanProvider>().GetTimeSpanFor(TimeSpanType.SubscriptionDelay)), new MemoryCache(new MemoryCacheOptions()), AppConfigConstants.QuoteChangeTTL));
			});

			// Each resolved formatter service is also handed to MvvmCross, so both containers
			// return that instance.
			Container.RegisterInitializer<IDecimalFormatterService>((service, a) => {
				Mvx.IoCProvider.RegisterSingleton(service);
			});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void RegisterPoolsLSUpdatesListeners()
		{
			// Sweeps only the types matching the adapter repositories pattern in the core
			// repositories assemblies, as singletons.
			LifeSpanAssemblyKind.UsingRegex(
				AssemblyExtension.CoreAssemblyName + AssemblyExtension.RepositoriesAssemblyPattern,
				typesWithRegexPattern: new[] {
					AssemblyExtension.AdapterRepositoriesAssemblyPatternName
				},
				action: types => Container.RegisterInstanceAssemblySweep(types, reuse: Reuse.Singleton)
			);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void RegisterStrategies()
		{
			// Strategies and their contexts live per scope, so each scope gets its own instances.
			var reuseInCurrentScope = Reuse.InCurrentScope;

			LifeSpanAssemblyKind.UsingRegex(AssemblyExtension.StrategiesAssemblyPattern, assembly => {
				Container.RegisterAssemblySweep(assembly, type => type.Name.EndsWith("Strategy"),
					reuse: reuseInCurrentScope
				);
				Container.RegisterAssemblySweep(assembly, type => type.Name.EndsWith("StrategyContext"),
					reuse: reuseInCurrentScope
				);
			});
		}
	}
}
