using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace FenvaRex.Mobile.Core.IoC.Modules.Base
{
	public abstract partial class AssemblyModule
	{
		/// <summary>
		/// Reads the module's assembly name from its AssemblyNameAttribute.
		/// </summary>
		protected AssemblyModule()
		{
			_assemblyName = GetType().GetCustomAttribute<AssemblyNameAttribute>()?.AssemblyName
				?? throw new CiAssemblyNameNotSetException();
		}

		/// <summary>
		/// Picks the loaded assemblies (and their types) the sweeps of this module run over.
		/// </summary>
		protected AssemblyKindSelector LifeSpanAssemblyKind => new AssemblyKindSelector(_assemblyName);

		protected sealed class AssemblyKindSelector
		{
			readonly string _assemblyName;

			public AssemblyKindSelector(string assemblyName)
			{
				_assemblyName = assemblyName;
			}

			/// <summary>
			/// Runs the action over the module's assembly; FenvaRexSmall takes every loaded assembly
			/// whose name starts with the module's name.
			/// </summary>
			public void UsingRegex(Action<Assembly> action, AssemblyKind kind = AssemblyKind.Single)
			{
				var pattern = "^" + Regex.Escape(_assemblyName) + (kind == AssemblyKind.FenvaRexSmall ? "" : "$");
				UsingRegex(pattern, action);
			}

			/// <summary>
			/// Runs the action over every loaded assembly whose name matches the regex.
			/// </summary>
			public void UsingRegex(string assemblyRegex, Action<Assembly> action)
			{
				foreach (var assembly in Assemblies(assemblyRegex))
				{
					action(assembly);
				}
			}

			/// <summary>
			/// Runs the action with the types, of the assemblies matching the regex, whose full names
			/// match one of the type patterns.
			/// </summary>
			public void UsingRegex(string assemblyRegex, string[] typesWithRegexPattern, Action<IEnumerable<Type>> action)
			{
				var types = Assemblies(assemblyRegex)
					.SelectMany(assembly => assembly.GetTypes())
					.Where(type => type.FullName != null && typesWithRegexPattern.Any(pattern => Regex.IsMatch(type.FullName, pattern)))
					.ToArray();
				action(types);
			}

			static IEnumerable<Assembly> Assemblies(string assemblyRegex) =>
				AppDomain.CurrentDomain.GetAssemblies()
					.Where(assembly => !assembly.IsDynamic && Regex.IsMatch(assembly.GetName().Name ?? "", assemblyRegex))
					.Distinct();
		}
	}

	public enum AssemblyKind
	{
		Single,
		FenvaRexSmall
	}
}
