using DryIoc;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.Login;
using SOLRIRO.Shared.Infrastructure.IoC;
#if GLOBAL_EXCEPTION_HANDLERS_BUILT
using System.Linq;
using FenvaRex.Mobile.Core.Handlers.Exceptions;
using FenvaRex.Mobile.Core.Handlers.Exceptions.Interfaces;
#endif

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	internal class ExceptionHandlersModule : IModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Load(IContainer container)
		{
			// The log-in handlers go under the same service type, so DryIoc keeps both; the exception guard
			// takes them all, in this order, and each only for the actions its [ExceptionHandlerFor] names.
			container.Register<IExceptionHandler, LoginFailedOnUnauthorizedExceptionHandler>();
			container.Register<IExceptionHandler, LoginFailedExceptionHandler>();
#if GLOBAL_EXCEPTION_HANDLERS_BUILT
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
#endif
		}
	}
}
