using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Commands.Charts
{
    public partial class CloseMiniTradeTicketCommandBuilder
    {
        /// <summary>
        /// The chart's ticket area closes; the chart stays.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            DataContext.IsMiniTradeTicketOpen = false;
            return Task.CompletedTask;
        }
    }
}
