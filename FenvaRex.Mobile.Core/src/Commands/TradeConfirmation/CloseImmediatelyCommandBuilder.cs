/*
 * Closes a confirmation screen by delegating to the data context's own close command. It turns off
 * the long-operation notice and replaces the finishing step with an empty one.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.TradeConfirmation
{
    /// <summary>
    /// Any IViewModelBase can serve as data context, since the close command it runs comes from
    /// that interface.
    /// </summary>
    public class CloseImmediatelyCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IViewModelBase>, ICloseImmediatelyCommandBuilder
    {
        private readonly IPerformanceKPIService _performanceKPIService;

        public CloseImmediatelyCommandBuilder(IPerformanceKPIService performanceKPIService)
        {
            _performanceKPIService = performanceKPIService;
        }

        /// <summary>
        /// Runs the screen's own close command.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) =>
            DataContext.CloseCommand.ExecuteAsync();

        protected override bool ShouldNotifyAboutLongOperation { get; } = false;

        /// <summary>
        /// Overrides the base finishing step with no work.
        /// </summary>
        protected override void Finally()
        {
        }
    }
}
