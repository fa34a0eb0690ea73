using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels.Orders;
using FenvaRex.Mobile.Shared.Abstractions;
using FenvaRex.Mobile.Shared.Infrastructure.Extensions;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    /// <summary>
    /// Action for navigating to Order details screen
    /// </summary>
    public class NavigateToOrderDetailsAction : Base.GuardedAction<IOrder>, INavigateToOrderDetailsAction
    {
        private readonly IUserRepository _userRepository;
        private readonly INavigateToViewModelAction<OrderDetailsViewModel, IOrderDetailsParam> _navigateToOrderDetailsAction;
        private readonly INavigateToViewModelAction<OrderDetailsV2ViewModel, IOrderDetailsParam> _navigateToCashEquityOrderDetailsAction;

        /// <summary>
        /// DI Ctor
        /// </summary>
        /// <param name="userRepository">Repo for user</param>
        /// <param name="navigateToOrderDetailsAction">Action for navigating to order details</param>
        /// <param name="navigateToCashEquityOrderDetailsAction">Action for navigating to cash equity order details</param>
        public NavigateToOrderDetailsAction(IUserRepository userRepository
            , INavigateToViewModelAction<OrderDetailsViewModel, IOrderDetailsParam> navigateToOrderDetailsAction
            , INavigateToViewModelAction<OrderDetailsV2ViewModel, IOrderDetailsParam> navigateToCashEquityOrderDetailsAction
            )
        {
            _userRepository = userRepository;
            _navigateToOrderDetailsAction = navigateToOrderDetailsAction;
            _navigateToCashEquityOrderDetailsAction = navigateToCashEquityOrderDetailsAction;
        }

        /// <summary>
        /// Opens the order's details: the cash equity screen for a cash equity user, the order details screen otherwise.
        /// </summary>
        protected override Task Execute(IOrder parameter, CancellationToken cancellationToken = default)
        {
            return (_userRepository.GetUser().Roles.IsCashEquityUser ? (Base.Interfaces.IGuardedAction<IOrderDetailsParam>)_navigateToCashEquityOrderDetailsAction : _navigateToOrderDetailsAction)
                .ExecuteGuarded(new OrderDetailsParam(parameter), cancellationToken);
        }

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
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin) =>
            PerformanceKpiService.IfPresentSetInvocationOrigin<GoToPositionOrderScreenKPIData>(invocationOrigin);
    }
}
