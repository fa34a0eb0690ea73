/*
 * Base for modules that register an assembly's types: Load stores the container and then calls the
 * subclass's RegisterAssemblies, whose sweeps pick types by namespace suffix or by base type plus
 * logger attribute and hand them to AddTypes for scoped registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Extensions;
using DryIoc;
using SOLRIRO.Shared.Infrastructure.IoC;
using SOLRIRO.Shared.Abstractions.Logging;
using Microsoft.Extensions.Logging;

namespace FenvaRex.Mobile.Core.IoC.Modules.Base
{
	public abstract partial class AssemblyModule : IModule
	{
		public const string Service = "Service";
		public const string StateManager = "StateManager";
		public const string Endpoint = "Endpoint";
		public const string Factory = "Factory";
		public const string Pool = "Pool";
		public const string Repository = "Repository";
		public const string Plugin = "Plugin";
		public const string Manager = "Manager";

		readonly string _assemblyName;
		readonly Dictionary<string, IEnumerable<Type>> _assembliesClasses;

		/// <summary>
		/// Null until Load sets it, so the sweep helpers only work from RegisterAssemblies or
		/// later.
		/// </summary>
		protected IContainer Container;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract void RegisterAssemblies();

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AddAssemblySweep(Assembly assembly, string kind, IfAlreadyRegistered? ifAlreadyRegistered = null)
		{
			// Types in the global namespace are skipped; kind "Service" takes a type in
			// "X.Pricing.Service" but not one in "X.Services".
			var types = assembly.DefinedTypes.Where(type => type.Namespace != null && type.Namespace.EndsWith(kind)).Distinct().ToArray();
			AddTypes(types, ifAlreadyRegistered);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AddAssemblySweep(Assembly assembly, Type inheritedFrom)
		{
			var types = assembly.DefinedTypes.Where(type => type.IsPrimary() && type.HasSpecifiedAttribute<GenerateLoggerForAttribute>() && inheritedFrom.IsAssignableFrom(type))
				.Distinct()
				.ToArray();
			AddTypes(types);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Load(IContainer container)
		{
			Container = container;
			RegisterAssemblies();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void AddTypes(IList<System.Type> types, IfAlreadyRegistered? ifAlreadyRegistered = null)
		{
			var reuseInCurrentScope = Reuse.InCurrentScope;

			// Each assembly that owns a chosen type is swept once, and the filter registers only
			// the chosen types, each with current-scope reuse.
			var assemblies = types.Select(x => x.Assembly).Distinct();

			foreach(var assembly in assemblies)
			{
				Container.RegisterAssemblySweep(assembly, type => types.Contains(type), reuse: reuseInCurrentScope, ifAlreadyRegistered: ifAlreadyRegistered);
			}
		}
	}
}
