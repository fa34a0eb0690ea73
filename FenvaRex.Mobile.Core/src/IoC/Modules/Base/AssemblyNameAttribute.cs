/*
 * Tags a module class with an assembly name, as the modules here use it, exposed read-only through
 * AssemblyName.
 */
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.IoC.Modules.Base
{
	public class AssemblyNameAttribute : Attribute
	{
		readonly string _assemblyName;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AssemblyNameAttribute(string assemblyName)
		{
			_assemblyName = assemblyName;
		}

		public string AssemblyName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _assemblyName;
		}
	}
}
