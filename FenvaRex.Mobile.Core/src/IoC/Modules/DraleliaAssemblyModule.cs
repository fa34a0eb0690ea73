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
			// Runs both sweeps over the Dralelia assemblies matching the pattern. (The streaming core's MessageCode, TableDefinition,
			// SubTableState and SubscriptionType, which the sweeps also took by name, are in no assembly of this build.)
			LifeSpanAssemblyKind.UsingRegex(SOLRIRO.FenvaRex.Services.Dralelia.Ioc.DependencyRegistration.DraleliaAssemblyPatternName, assembly => {
				Container.RegisterInstanceAssemblySweep(assembly);
				Container.RegisterCastorAssemblySweep(assembly);
			});
		}
	}
}
