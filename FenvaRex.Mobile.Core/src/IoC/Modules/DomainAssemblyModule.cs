/*
 * Registers the domain assembly's services, repositories and factories, picked by class name
 * suffix, as singletons, then two types by hand.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Extensions;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.IoC.Modules.Base;
using DryIoc;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	[AssemblyName("FenvaRex.Domain")]
	public class DomainAssemblyModule : AssemblyModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void RegisterAssemblies()
		{
			LifeSpanAssemblyKind.UsingRegex(assembly => {
				// A class renamed away from these suffixes drops out of registration without any
				// error here.
				Container.RegisterAssemblySweep(assembly, type => type.Name.EndsWith("Service"),
					reuse: Reuse.Singleton
				);
				Container.RegisterAssemblySweep(assembly, type => type.Name.EndsWith("Repository"),
					reuse: Reuse.Singleton
				);
				Container.RegisterAssemblySweep(assembly, type => type.Name.EndsWith("Factory"),
					reuse: Reuse.Singleton
				);
				Container.RegisterCastorAssemblySweep(assembly);
			});
			// The feedback model is the one model built by the container, with its own validator.
			Container.Register<FluentValidation.IValidator, Domain.Validators.Feedback.FeedbackModelValidator>();
			// Registered by its own class as a singleton, so it is resolved by that type and
			// shares one instance.
			Container.Register<Domain.Calculators.QuantityFromNotionalValueCalculator>(Reuse.Singleton);
		}
	}
}
