using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.IoC.Modules.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	[AssemblyName("SOLRIRO.FenvaRex.Services.Dralelia")]
	public class DraleliaAssemblyModule : AssemblyModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void RegisterAssemblies()
		{
			// Runs both sweeps over the Dralelia assemblies matching the pattern.
			LifeSpanAssemblyKind.UsingRegex(SOLRIRO.FenvaRex.Services.Dralelia.Ioc.DependencyRegistration.DraleliaAssemblyPatternName, assembly => {
				Container.RegisterInstanceAssemblySweep(assembly);
				Container.RegisterCastorAssemblySweep(assembly);
			},
			typesWithRegexPattern: new (string assemblyRegex, System.Type classFullNamesRegex)[]{ 
					(AssemblyExtension.CoreAssemblyName + ".Constants.Enums", typeof(MessageCode)),
					(AssemblyExtension.CoreAssemblyName + ".Models", typeof(TableDefinition)),
					(AssemblyExtension.CoreAssemblyName + ".Services.Dralelia", typeof(SubTableState)),
					(AssemblyExtension.CoreAssemblyName + ".Models", typeof(SubscriptionType))
				},
			forwardedTypesWithRegexPattern: new (string assemblyRegex, System.Type classFullNamesRegex)[]{ 
					("FenvaRex.Constants.Enums", typeof(MessageCode)),
					("FenvaRex.Models", typeof(TableDefinition)),
					("FenvaRex.Services.Dralelia", typeof(SubTableState)),
					("FenvaRex.Models", typeof(SubscriptionType))
				});
		}
	}
}
