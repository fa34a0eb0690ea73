using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DryIoc;
using FenvaRex.Mobile.Core.IoC.Modules.Base;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Extensions
{
	/// <summary>
	/// The assembly sweeps the assembly modules run: each registers a swept class under itself and
	/// its interfaces; classes marked for manual registration are left to their manual registrations,
	/// classes marked single-instance are singletons, and a service registered earlier keeps its
	/// registration.
	/// </summary>
	public static class AssemblyExtension
	{
		public const string CoreAssemblyName = "FenvaRex.Domain.Adapter";
		public const string RepositoriesAssemblyPattern = "";
		public const string AdapterRepositoriesAssemblyPatternName = @"\.Pools\.DraleliaListeners\.\w+LSUpdatesListener$";
		public const string StrategiesAssemblyPattern = "^FenvaRex\\.Domain\\.Adapter$";

		static readonly string[] InstanceKinds =
		{
			AssemblyModule.Service, AssemblyModule.StateManager, AssemblyModule.Endpoint, AssemblyModule.Factory,
			AssemblyModule.Pool, AssemblyModule.Repository, AssemblyModule.Plugin, AssemblyModule.Manager
		};

		/// <summary>
		/// A concrete, non-generic class of its own (not compiler-made).
		/// </summary>
		public static bool IsPrimary(this Type type) =>
			type.IsClass && !type.IsAbstract && !type.IsGenericTypeDefinition && !type.IsNested && type.IsPublic
			&& !type.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false);

		public static bool HasSpecifiedAttribute<TAttribute>(this Type type) where TAttribute : Attribute =>
			type.IsDefined(typeof(TAttribute), true);

		/// <summary>
		/// Registers the assembly's primary classes the condition picks.
		/// </summary>
		public static void RegisterAssemblySweep(this IContainer container, Assembly assembly, Func<Type, bool> condition,
			IReuse reuse = null, IfAlreadyRegistered? ifAlreadyRegistered = null)
		{
			Register(container, assembly.GetTypes().Where(type => type.IsPrimary() && condition(type)), reuse, ifAlreadyRegistered);
		}

		/// <summary>
		/// Registers the assembly's services, state managers, endpoints, factories, pools,
		/// repositories, plugins and managers (by name), and its single-instance classes.
		/// </summary>
		public static void RegisterInstanceAssemblySweep(this IContainer container, Assembly assembly, IReuse reuse = null)
		{
			container.RegisterInstanceAssemblySweep(assembly.GetTypes(), reuse);
		}

		public static void RegisterInstanceAssemblySweep(this IContainer container, IEnumerable<Type> types, IReuse reuse = null)
		{
			Register(container, types.Where(type => type.IsPrimary()
				&& (InstanceKinds.Any(kind => type.Name.EndsWith(kind)) || type.HasSpecifiedAttribute<SingleInstanceIoCRegistrationAttribute>())), reuse, null);
		}

		/// <summary>
		/// Registers the rest of the assembly's classes that implement their own interface (I + class
		/// name), each resolve making a new one; an open generic class goes under its open generic interface.
		/// </summary>
		public static void RegisterCastorAssemblySweep(this IContainer container, Assembly assembly)
		{
			Register(container, assembly.GetTypes().Where(type => type.IsPrimary()
				&& type.GetInterfaces().Any(i => i.Name == "I" + type.Name)), Reuse.Transient, null);
			foreach (var type in assembly.GetTypes().Where(type => type.IsGenericTypeDefinition && type.IsClass && !type.IsAbstract && type.IsPublic))
			{
				foreach (var own in type.GetInterfaces().Where(i => i.Name == "I" + type.Name))
					container.Register(own.GetGenericTypeDefinition(), type, Reuse.Transient, IfAlreadyRegistered.Keep);
			}
		}

		static void Register(IContainer container, IEnumerable<Type> types, IReuse reuse, IfAlreadyRegistered? ifAlreadyRegistered)
		{
			foreach (var type in types.Where(type => !type.HasSpecifiedAttribute<ManualIoCRegistrationAttribute>()))
			{
				var typeReuse = type.HasSpecifiedAttribute<SingleInstanceIoCRegistrationAttribute>() ? Reuse.Singleton : reuse;
				container.RegisterMany(new[] { type }, typeReuse, ifAlreadyRegistered ?? IfAlreadyRegistered.Keep);
			}
		}
	}
}
