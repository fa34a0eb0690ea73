/*
 * Runs the full-screen chart navigation with the command's bool parameter and token unchanged.
 */
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Commands.MarketDetails
{
    public partial class NavigateToFullscreenChartCommandBuilder
    {
        protected override Task ExecuteCommandAction(bool parameter, CancellationToken cancellationToken = default) =>
            PerformNavigateToFullscreenChartCommand(parameter, cancellationToken);
    }
}
