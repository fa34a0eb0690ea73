using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.NavigationParams;

namespace FenvaRex.Mobile.Core.Commands.Positions
{
    public partial class CancelOrTradeAgainCommandBuilder
    {
        /// <summary>
        /// With pending edits the button cancels them: the options are built again from the
        /// position as it stands. Without, it is "Trade again": the trade ticket opens for the
        /// position's market (position -> market -> ticket).
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            if (DataContext.IsDirty)
            {
                DataContext.RefreshItems();
                return Task.CompletedTask;
            }

            return _navigateToTradeTicketAction.ExecuteGuarded(new NavigateToTradeTicketParams(DataContext.PositionsAggregate.Market), cancellationToken);
        }
    }
}
