/*
 * Plugin manager that overrides MvvmCross's EnsurePluginLoaded without calling the base
 * implementation.
 */
using System;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Plugin;

namespace FenvaRex.Mobile.Core.Config
{
	public class FenvaRexPluginManager : MvxPluginManager
	{
		public override void EnsurePluginLoaded(Type type, bool forceLoad = false)
		{
			
		}
	}
}
