/*
 * Forwards the command's run, cancellation token included, to the show-more-actions step.
 */
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Commands.MarketDetails
{
    public partial class MarketOverviewShowMoreActionsMenuCommandBuilder
    {
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) =>
            PerformShowMoreActionsCommand(cancellationToken);
    }
}
