using DryIoc;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Handlers.Exceptions;
using FenvaRex.Mobile.Core.Handlers.Exceptions.Interfaces;
using SOLRIRO.Shared.Infrastructure.IoC;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	internal class ExceptionHandlersModule : IModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Load(IContainer container)
		{
			// Both handlers go under the same service type, so DryIoc keeps both, and resolving a
			// single IExceptionHandler is ambiguous.
			container.Register<IExceptionHandler, DefaultExceptionHandler>();
			container.Register<IExceptionHandler, CiServerExceptionHandler>();

			// The global handler array is built once, from whatever handlers are registered when
			// it is first resolved.
			container.RegisterDelegate(
				typeof(IGlobalExceptionHandler[]),
				context => context.ResolveMany<IGlobalExceptionHandler>().ToArray(),
				Reuse.Singleton
			);
		}
	}
}
