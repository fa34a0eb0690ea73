using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using DryIoc;
using SOLRIRO.Shared.Infrastructure.IoC;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	public class StrategiesAssemblyModule : IModule
	{
		const string StrategyName = "Strategy";
		const string StrategyContextName = "StrategyContext";

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Load(IContainer container)
		{
			// Only types in this module's own assembly are scanned, matched by name suffix; the
			// scope reuse matches the adapter strategies. A strategy the single-instance sweep
			// registered already keeps that registration.
			var strategyTypes = typeof(StrategiesAssemblyModule).GetTypeInfo().Assembly
				.GetTypes()
				.Where(type => type.IsClass && !type.IsAbstract && (type.Name.EndsWith(StrategyName) || type.Name.EndsWith(StrategyContextName)));

			container.RegisterMany(strategyTypes, reuse: Reuse.InCurrentScope, ifAlreadyRegistered: IfAlreadyRegistered.Keep);
		}
	}
}
