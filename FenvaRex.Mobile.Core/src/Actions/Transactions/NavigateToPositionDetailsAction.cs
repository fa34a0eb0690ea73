using System;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FenvaRex.Mobile.Shared.Abstractions;
using FenvaRex.Mobile.Shared.Infrastructure.Extensions;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    /// <summary>
    /// Action to navigate to Position Details
    /// </summary>
    public class NavigateToPositionDetailsAction : Base.GuardedAction<IPositionDetailsPayload>, INavigateToPositionDetailsAction
    {
        private readonly IUserRepository _userRepository;
        private readonly INavigateToViewModelAction<PositionDetailsViewModel, IPositionDetailsParam> _navigateToPositionDetailsAction;
        private readonly INavigateToViewModelAction<PositionDetailsV2ViewModel, ICashEquityPositionDetailsParams> _navigateToPositionDetailsV2Action;

        /// <summary>
        /// DI ctor
        /// </summary>
        /// <param name="userRepository">Repo for user</param>
        /// <param name="navigateToPositionDetailsAction">Action for navigating to positions</param>
        /// <param name="navigateToPositionDetailsV2Action">Action for navigating to position v2 (started with cash equity)</param>
        public NavigateToPositionDetailsAction(IUserRepository userRepository
            , INavigateToViewModelAction<PositionDetailsViewModel, IPositionDetailsParam> navigateToPositionDetailsAction
            , INavigateToViewModelAction<PositionDetailsV2ViewModel, ICashEquityPositionDetailsParams> navigateToPositionDetailsV2Action
            )
        {
            _userRepository = userRepository;
            _navigateToPositionDetailsAction = navigateToPositionDetailsAction;
            _navigateToPositionDetailsV2Action = navigateToPositionDetailsV2Action;
        }

        /// <summary>
        /// Opens the aggregate's details: the V2 screen for a cash equity user, the position details screen otherwise.
        /// </summary>
        protected override Task Execute(IPositionDetailsPayload parameter, CancellationToken cancellationToken = default)
        {
            return _userRepository.GetUser().Roles.IsCashEquityUser
                ? _navigateToPositionDetailsV2Action.ExecuteGuarded(new CashEquityPositionDetailsParams(parameter.PositionsAggregate, parameter.NeedsUpdating), cancellationToken)
                : _navigateToPositionDetailsAction.ExecuteGuarded(new PositionDetailsParam(parameter.PositionsAggregate, parameter.NeedsUpdating), cancellationToken);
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
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            // Only the positions screen and widget have their own KPI origin keys; every other
            // origin is recorded as not applicable.
            switch (invocationOrigin)
            {
                case InvocationOrigin.PositionsScreen:
                    PerformanceKpiService.IfPresentSetAttributeValue<GoToPositionOrderScreenKPIData, PositionDetailOriginKeys>(PositionDetailOriginKeys.PositionsScreen);
                    break;
                case InvocationOrigin.PositionsWidget:
                    PerformanceKpiService.IfPresentSetAttributeValue<GoToPositionOrderScreenKPIData, PositionDetailOriginKeys>(PositionDetailOriginKeys.WidgetScreen);
                    break;
                default:
                    // Setting not applicable keeps the attribute explicit instead of leaving it
                    // empty for unlisted origins.
                    PerformanceKpiService.IfPresentSetAttributeNotApplicable<GoToPositionOrderScreenKPIData, PositionDetailOriginKeys>();
                    break;
            }
        }
    }
}
