using DryIoc;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.Login;
using SOLRIRO.Shared.Infrastructure.IoC;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	internal class ExceptionHandlersModule : IModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Load(IContainer container)
		{
			// Both handlers go under the same service type, so DryIoc keeps both; the exception guard
			// takes them all, in this order, and each only for the actions its [ExceptionHandlerFor] names.
			container.Register<IExceptionHandler, LoginFailedOnUnauthorizedExceptionHandler>();
			container.Register<IExceptionHandler, LoginFailedExceptionHandler>();
		}
	}
}
