using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// The navigation transactions that lead to the position details.
    /// </summary>
    public static class NavigateToPositionDetailsActionExtensions
    {
        public static IEnumerable<NavigationTransaction> GetNavigateToPositionDetailsTransactions(this INavigateToPositionDetailsAction action) =>
            new[] { new NavigateToPositionTransaction() };

        public static IEnumerable<NavigationTransaction> GetBackToPositionDetailsTransactions(this INavigateToPositionDetailsAction action,
            RouterResultChange routerResultChange = RouterResultChange.None) =>
            new[] { new NavigateToPositionTransaction { BackToPositionDetails = true, RouterResultChange = routerResultChange } };

        /// <summary>
        /// Opens the details of an aggregate built from current positions, so it needs no update.
        /// </summary>
        public static Task PlaceAction(this INavigateToPositionDetailsAction action, IPositionsAggregate positionsAggregate) =>
            action.ExecuteGuarded(new PositionDetailsPayload(positionsAggregate, false));
    }
}
