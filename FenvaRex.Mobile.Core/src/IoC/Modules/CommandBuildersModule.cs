/*
 * Registers the command parameter builders, each under its own interface and with no reuse given,
 * so the container's default reuse decides their lifetime and consumers resolve them by interface.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Builders.Commands.CommandParameterBuilders;
using FenvaRex.Mobile.Core.Builders.Commands.CommandParameterBuilders.Interfaces;
using DryIoc;
using SOLRIRO.Shared.Infrastructure.IoC;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	public class CommandBuildersModule : IModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Load(IContainer container)
		{
			// Each interface here gets one implementation, so the order of these calls does not
			// change what a resolve returns.
			container.Register<INavigateCommandParameterBuilder, NavigateCommandParameterBuilder>();
			container.Register<IOpenPopupCommandParameterBuilder, OpenPopupCommandParameterBuilder>();
			// The form builders come one per form, a plain order, a price alert, and stop-loss and
			// take-profit orders, so a form's parameters change in its own builder only.
			container.Register<IOpenOrderFormCommandParameterBuilder, OpenOrderFormCommandParameterBuilder>();
			container.Register<IOpenPriceAlertFormCommandParameterBuilder, OpenPriceAlertFormCommandParameterBuilder>();
			container.Register<IOpenStopLossOrderFormCommandParameterBuilder, OpenStopLossOrderFormCommandParameterBuilder>();
			container.Register<IOpenTakeProfitOrderFormCommandParameterBuilder, OpenTakeProfitOrderFormCommandParameterBuilder>();
			container.Register<IClosePositionsListCommandParameterBuilder, ClosePositionsListCommandParameterBuilder>();
			// The cancel builders are split by target, one order, all open orders, a price alert
			// or a market price alert, and each needs its own interface to be injected.
			container.Register<ICancelOrderCommandParameterBuilder, CancelOrderCommandParameterBuilder>();
			container.Register<ICancelAllOpenOrdersCommandParameterBuilder, CancelAllOpenOrdersCommandParameterBuilder>();
			container.Register<ICancelPriceAlertCommandParameterBuilder, CancelPriceAlertCommandParameterBuilder>();
			container.Register<ICancelMarketPriceAlertCommandParameterBuilder, CancelMarketPriceAlertCommandParameterBuilder>();
			container.Register<IOpenSearchCommandParameterBuilder, OpenSearchCommandParameterBuilder>();
			container.Register<IClosePositionCommandParameterBuilder, ClosePositionCommandParameterBuilder>();
			container.Register<ICloseAllPositionsCommandParameterBuilder, CloseAllPositionsCommandParameterBuilder>();
			container.Register<IToggleAdvancedOrderDetailsCommandParameterBuilder, ToggleAdvancedOrderDetailsCommandParameterBuilder>();
			container.Register<IAcceptTradingTermsCommandParameterBuilder, AcceptTradingTermsCommandParameterBuilder>();
			container.Register<IShowTermsCommandParameterBuilder, ShowTermsCommandParameterBuilder>();
			container.Register<IResendAccountVerificationEmailCommandParameterBuilder, ResendAccountVerificationEmailCommandParameterBuilder>();
			container.Register<IUpdatePriceAlertCommandParameterBuilder, UpdatePriceAlertCommandParameterBuilder>();
			// Billing history and transaction report each have a screen and a popup builder under
			// separate interfaces, so the two ways of showing them can differ.
			container.Register<IShowBillingHistoryCommandParameterBuilder, ShowBillingHistoryCommandParameterBuilder>();
			container.Register<IShowTransactionReportCommandParameterBuilder, ShowTransactionReportCommandParameterBuilder>();
			container.Register<IShowBillingHistoryPopupCommandParameterBuilder, ShowBillingHistoryPopupCommandParameterBuilder>();
			container.Register<IShowTransactionReportPopupCommandParameterBuilder, ShowTransactionReportPopupCommandParameterBuilder>();
			// The last three back a toggle and two pickers, the algo switch and the order type and
			// dealing type choices; a new builder is added with one more line of the same shape.
			container.Register<IToggleAlgoCommandParameterBuilder, ToggleAlgoCommandParameterBuilder>();
			container.Register<ISelectOrderTypeCommandParameterBuilder, SelectOrderTypeCommandParameterBuilder>();
			container.Register<ISelectDealingTypeCommandParameterBuilder, SelectDealingTypeCommandParameterBuilder>();
		}
	}
}
