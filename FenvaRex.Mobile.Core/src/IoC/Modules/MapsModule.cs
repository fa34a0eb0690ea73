/*
 * Registers as singletons the service types of the named assemblies, chosen by the namespace roots
 * the caller passes in.
 */
using FenvaRex.Mobile.Core.IoC.Modules.Base;
using System.Runtime.CompilerServices;
using DryIoc;
using SOLRIRO.Shared.Infrastructure.IoC;
using System.Collections.Generic;
using System.Reflection;
using System;
using System.Linq;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	public class MapsModule : IModule
	{
		private readonly string[] _assemblyNames;
		private readonly Dictionary<string, IEnumerable<Type>> _assembliesClasses;

		public MapsModule(string[] assemblyNames, Dictionary<string, IEnumerable<Type>> assembliesClasses)
		{
			_assemblyNames = assemblyNames;
			_assembliesClasses = assembliesClasses;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Load(IContainer container)
		{
			// Each name is loaded with Assembly.Load, and a type is kept when its namespace starts
			// with any dictionary key and ends with "Services", e.g. key "FenvaRex.Domain" takes
			// "FenvaRex.Domain.Quotes.Services".
			var assemblies = _assemblyNames
				.Select(Assembly.Load)
				.SelectMany(assembly => _assembliesClasses.SelectMany(outerTypes => assembly.DefinedTypes.Where(type => type.Namespace != null && type.Namespace.StartsWith(outerTypes.Key) && type.Namespace.EndsWith("Services"))).Distinct().ToArray())
				.ToArray();
			container.RegisterMany(assemblies, reuse: Reuse.Singleton);
		}
	}
}
