/*
 * Registers the endpoint assemblies' services and Refit interfaces as singletons, taking only
 * assemblies already loaded in the current domain; services go in first, then endpoints, and both
 * steps skip a service type the container already has.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.IoC.Modules.Base;
using DryIoc;
using FenvaRex.Domain.Adapter.Factories;
using Refit;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Core.RequestModifiers;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	[AssemblyName("SOLRIRO.FenvaRex.Endpoints.")]
	public class EndpointsAssemblyModule : AssemblyModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void RegisterAssemblies()
		{
			var types = AppDomain.CurrentDomain
				.GetAssemblies()
				.Where(assembly => assembly.GetName().Name.StartsWith("SOLRIRO.FenvaRex.Endpoints."))
				.SelectMany(assembly => assembly.GetTypes())
				.ToList();

			// Only concrete classes with the Service suffix are taken; an interface counts as an
			// endpoint when any of its methods carries a Refit HTTP attribute, inherited ones
			// included.
			RegisterTypes(types.Where(type => type.IsClass && !type.IsAbstract && type.Name.EndsWith(Service)));
			RegisterEndpoints(types.Where(type => type.IsInterface && type.GetMethods().Any(method => method.IsDefined(typeof(HttpMethodAttribute), true))));
		}

		/// <summary>
		/// Each Refit endpoint is one client of the REST client factory over the signed-in
		/// credentials; an endpoint already registered keeps its registration.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void RegisterEndpoints(IEnumerable<Type> endpoints)
		{
			// The generic definition of Create is looked up once and closed per endpoint, so
			// Create<TEndpoint> runs with no arguments on a factory built over a new
			// authentication modifier, once per endpoint under singleton reuse.
			var create = typeof(RestClientFactory).GetMethod(nameof(RestClientFactory.Create));
			foreach (var endpoint in endpoints.Where(endpoint => !Container.IsRegistered(endpoint)))
			{
				Container.RegisterDelegate(endpoint, context => create.MakeGenericMethod(endpoint).Invoke(
					context.Resolve<IRestClientFactoryFactory>().Create(new AuthenticationHttpRequestModifier(context.Resolve<ICredentialsHolder>())), null), Reuse.Singleton);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void RegisterTypes(IEnumerable<Type> types)
		{
			foreach(var type in types)
			{
				// The interface must be named "I" plus the class name: "QuotesService" goes under
				// "IQuotesService", and a class without such an interface is skipped.
				var implInterface = type.GetInterfaces().FirstOrDefault(x => x.Name == "I" + type.Name);

				if(implInterface == null || Container.IsRegistered(implInterface))
				{
					continue;
				}

				Container.Register(implInterface, type, Reuse.Singleton);
			}
		}
	}
}
