using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.IoC.Modules;
using DryIoc;
using MvvmCross.IoC;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Shared.Infrastructure.Configuration;
using SOLRIRO.Shared.Infrastructure.Configuration.Services;
using SOLRIRO.Shared.Infrastructure.IoC;

namespace FenvaRex.Mobile.Core.IoC
{
	/// <summary>
	/// Abstract base class; each platform supplies its own module through PlatformSpecificModule.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public abstract class CoreContainerDependencyLoader
    {
		private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		protected abstract SOLRIRO.Shared.Infrastructure.IoC.IModule PlatformSpecificModule { get; }

		/// <summary>
		/// Fills the container: shared storages, the assembly sweeps (the streaming service's among them), the exception handlers, the convention registrations and
		/// mappers (the Core's and the adapter's), then the platform's module (which wins over the
		/// sweeps), and last the services that start on their own. Every service the container builds
		/// gets what its IInjector interfaces ask for.
		/// </summary>
		public void Load(DryIoc.IContainer container)
		{
			container.RegisterInitializer<object>((service, context) => Inject(service, context));
			container.AddShared();
			container.RegisterModule<DomainAssemblyModule>();
			container.RegisterModule<AdapterAssemblyModule>();
			container.RegisterModule<EndpointsAssemblyModule>();
			container.RegisterModule<DraleliaAssemblyModule>();
			container.RegisterModule<MobileAssemblyModule>();
			container.RegisterModule<StrategiesAssemblyModule>();
			container.RegisterModule<ExceptionHandlersModule>();
			var assemblies = ViewModelAssembliesProvider.Assemblies.ToList();
			IoCConfigurationService.RegisterActions(container, assemblies);
			container.RegisterMappers(assemblies.Append(typeof(FenvaRex.Domain.Adapter.Maps.Interfaces.IMap).Assembly));
			container.RegisterModule(PlatformSpecificModule);
			RunAutoActivateServices(container);
		}

		/// <summary>
		/// Calls Inject of every IInjector&lt;T&gt; the service implements with T from the container
		/// (left out when T is not registered, and with a warning when it cannot be built).
		/// </summary>
		private static void Inject(object service, IResolverContext context)
		{
			foreach (var injector in service.GetType().GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IInjector<>)))
			{
				object dependency;
				try
				{
					dependency = context.Resolve(injector.GetGenericArguments()[0], IfUnresolved.ReturnDefault);
				}
				catch (ContainerException exception)
				{
					Logger.Warn($"{service.GetType().Name} goes without its {injector.GetGenericArguments()[0].Name}: {exception.Message}");
					continue;
				}

				if (dependency != null)
				{
					injector.GetMethod(nameof(IInjector<object>.Inject)).Invoke(service, new[] { dependency });
				}
			}
		}

        /// <summary>
        /// Builds the registered services marked to start on their own.
        /// </summary>
        private static void RunAutoActivateServices(DryIoc.IContainer container)
        {
			var autoActivated = typeof(CoreContainerDependencyLoader).Assembly.GetTypes()
				.Where(type => type.GetCustomAttribute<SingleInstanceIoCRegistrationAttribute>()?.AutoActivate == true && container.IsRegistered(type));
			foreach (var type in autoActivated)
			{
				container.Resolve(type);
			}
        }
	}
}
