using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Users.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Mobile.Shared.Abstractions;
using FenvaRex.Mobile.Shared.Infrastructure.Extensions;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    /// <summary>
    /// Action for navigating to a trade ticket
    /// </summary>
    public class NavigateToTradeTicketAction : Base.GuardedAction<INavigateToTradeTicketParams>, INavigateToTradeTicketAction
    {
        /// <summary>
        /// The crypto permission action, both tickets' navigations and user repository are kept.
        /// </summary>
        private readonly IRequestPermissionForTradingCryptoAction _requestPermissionForTradingCryptoAction;
        private readonly INavigateToViewModelAction<TradeTicketViewModel, ITransactionPrepareParams> _navigateToTradeTicketAction;
        private readonly INavigateToViewModelAction<TradeTicketV2ViewModel, ITradeTicketV2ViewModelParams> _navigateToTradeTicketV2Action;
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// DI ctor
        /// </summary>
        /// <param name="navigateToTradeTicketAction">Action for navigating to trade ticket</param>
        /// <param name="navigateToTradeTicketV2Action">Action for navigating to trade ticket (started with cash equity)</param>
        /// <param name="requestPermissionForTradingCryptoAction">Action for asking for trading crypto permission</param>
        /// <param name="userRepository">User repository</param>
        public NavigateToTradeTicketAction(INavigateToViewModelAction<TradeTicketViewModel, ITransactionPrepareParams> navigateToTradeTicketAction, INavigateToViewModelAction<TradeTicketV2ViewModel, ITradeTicketV2ViewModelParams> navigateToTradeTicketV2Action, IUserRepository userRepository, IRequestPermissionForTradingCryptoAction requestPermissionForTradingCryptoAction = null)
        {
            _navigateToTradeTicketV2Action = navigateToTradeTicketV2Action;
            _requestPermissionForTradingCryptoAction = requestPermissionForTradingCryptoAction;
            _navigateToTradeTicketAction = navigateToTradeTicketAction;
            _userRepository = userRepository;
        }

        /// <summary>
        /// Opens the classic ticket on the market, side, segment and quantity asked for; a cash-equity or crypto user's ticket is
        /// the V2 one, on the market and side at the quantity asked for or else the market's minimum size. A crypto market's
        /// ticket asks a user with no crypto account for the permission to trade crypto instead.
        /// </summary>
        protected override Task Execute(INavigateToTradeTicketParams parameter, CancellationToken cancellationToken = default) =>
            parameter.Market.IsCryptoMarket() && _userRepository.GetUser()?.Roles?.IsCryptoUser != true && _requestPermissionForTradingCryptoAction != null
                ? _requestPermissionForTradingCryptoAction.ExecuteGuarded(cancellationToken)
            : _userRepository.GetUser()?.Roles is { IsCashEquityUser: true } or { IsCryptoUser: true }
                ? _navigateToTradeTicketV2Action.ExecuteGuarded(new TradeTicketV2ViewModelParams(parameter.Market, parameter.Direction, parameter.Quantity ?? parameter.Market.WebMinSize ?? 0), cancellationToken)
                : _navigateToTradeTicketAction.ExecuteGuarded(new TransactionPrepareParams(parameter.Market, parameter.Direction, parameter.TransactionGeneralType,
                    parameter.Quantity is { } quantity ? new FormattedDecimal(quantity, quantity.ToString()) : null), cancellationToken);


        /// <summary>
        /// Assigns enum value to any relevant KPIs after this Action Source is attached
        /// </summary>
        /// <param name="actionSource">Action source</param>
        protected override void OnActionSourceAttached(ActionSource actionSource) =>
            PerformanceKpiService.IfPresentSetActionSource(actionSource);

        /// <summary>
        /// Assigns enum value to any relevant KPIs after this Invocation Origin is attached
        /// </summary>
        /// <param name="invocationOrigin">Invocation origin</param>
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            // Only My Accounts and Positions have their own origin keys; other origins, including
            // the widget, are recorded as not applicable.
            switch (invocationOrigin)
            {
                case InvocationOrigin.MyAccountsScreen:
                    PerformanceKpiService.IfPresentSetAttributeValue<GoToPositionOrderScreenKPIData, PositionOrderScreenOriginKeys>(PositionOrderScreenOriginKeys.MyAccountsScreen);
                    break;
                case InvocationOrigin.PositionsScreen:
                    PerformanceKpiService.IfPresentSetAttributeValue<GoToPositionOrderScreenKPIData, PositionOrderScreenOriginKeys>(PositionOrderScreenOriginKeys.PositionsScreen);
                    break;
                default:
                    // Uses PositionOrderScreenOriginKeys, a different key set from the position
                    // details action, for the same KPI data type.
                    PerformanceKpiService.IfPresentSetAttributeNotApplicable<GoToPositionOrderScreenKPIData, PositionOrderScreenOriginKeys>();
                    break;
            }
        }
    }
}
