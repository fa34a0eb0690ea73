/*
 * Opens the portfolio screen on its open-orders view by forwarding to a generic navigation action
 * with the fixed OpenOrders prepare parameters; the action takes no input of its own.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.NavigationParams;

namespace FenvaRex.Mobile.Core.Actions.Portfolio
{
    public class NavigateToOrdersAction : GuardedAction, INavigateToOrdersAction
    {
        /// <summary>
        /// Typed navigation to PortfolioViewModel, and must be given at construction.
        /// </summary>
        private readonly INavigateToViewModelAction<PortfolioViewModel, IPortfolioPrepareParams>
            _navigateOrdersListAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigateToOrdersAction(
            INavigateToViewModelAction<PortfolioViewModel, IPortfolioPrepareParams> navigateOrdersListAction)
        {
            _navigateOrdersListAction = navigateOrdersListAction
                                        ?? throw new ArgumentNullException(nameof(navigateOrdersListAction));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Task Execute(CancellationToken cancellationToken = default) =>
            _navigateOrdersListAction.ExecuteGuarded(PortfolioPrepareParams.OpenOrders, cancellationToken);
    }
}
