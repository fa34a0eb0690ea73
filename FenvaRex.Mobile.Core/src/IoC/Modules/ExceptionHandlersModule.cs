using DryIoc;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.Login;
using FenvaRex.Mobile.Core.ExceptionHandlers.Logout;
using FenvaRex.Mobile.Core.ExceptionHandlers.PriceAlerts;
using FenvaRex.Mobile.Core.ExceptionHandlers.Quotes;
using FenvaRex.Mobile.Core.ExceptionHandlers.SearchMarkets;
using FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder;
using SOLRIRO.Shared.Infrastructure.IoC;
using System.Linq;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.Handlers.Exceptions;
using FenvaRex.Mobile.Core.Handlers.Exceptions.Interfaces;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	internal class ExceptionHandlersModule : IModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Load(IContainer container)
		{
			// The handlers whose OnHandle decides whether the handling ends with them, higher priority first: the version prompt's
			// goes before the log-in's failure handler.
			container.Register<IExceptionHandler, ApplicationVersionValidationActionExceptionHandler>();
			container.Register<IExceptionHandler, TradingV2ExceptionHandler>();
			// A trade's or an order's failed request that the server explains shows the server's message.
			container.Register<IExceptionHandler, ServerErrorExceptionHandler>();
			container.Register<IExceptionHandler, LogoutCommandExceptionHandler>();
			container.Register<IExceptionHandler, SearchMarketsActionTaskCanceledExceptionHandler>();
			container.Register<IExceptionHandler, SearchMarketsActionOperationCanceledExceptionHandler>();
			container.Register<IExceptionHandler, SearchMarketsActionExceptionHandler>();
			// The handlers of one command or action each (its [ExceptionHandlerFor]), and the trading-account one that the trade and order
			// actions name in their [HandledBy].
			container.Register<IExceptionHandler, CancelOrderFailedHandler>();
			container.Register<IExceptionHandler, CloseAllTradesExceptionHandler>();
			container.Register<IExceptionHandler, CreatePriceAlertFailedHandler>();
			container.Register<IExceptionHandler, DeletePriceAlertFailedHandler>();
			container.Register<IExceptionHandler, TransactionTradingAccountExceptionHandler>();
			container.Register<IExceptionHandler, IRunQuoteCommandExceptionHandler>();
			// The log-in handlers go under the same service type, so DryIoc keeps both; the exception guard
			// takes them all, in this order, and each only for the actions its [ExceptionHandlerFor] names.
			container.Register<IExceptionHandler, LoginCancelledExceptionHandler>();
			container.Register<IExceptionHandler, LoginFailedNoInternetExceptionHandler>();
			container.Register<IExceptionHandler, LoadAccountDetailsFailedHandler>();
			container.Register<IExceptionHandler, LoginFailedOnUnauthorizedExceptionHandler>();
			container.Register<IExceptionHandler, LoginFailedWithApiExceptionHandler>();
			container.Register<IExceptionHandler, LoginFailedExceptionHandler>();
			// The default handlers that the default exception handler takes, each under its own type.
			foreach (var type in typeof(DefaultExceptionHandler).Assembly.GetTypes().Where(type => type.IsDefined(typeof(DefaultExceptionHandlerAttribute), false)))
				container.Register(type, type);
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
