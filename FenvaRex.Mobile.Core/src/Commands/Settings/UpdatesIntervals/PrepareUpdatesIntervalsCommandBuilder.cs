using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Commands.Settings.UpdatesIntervals;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.UpdatesIntervals;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Settings.UpdatesIntervals
{
    /// <summary>
    /// Command builder bound to an IUpdatesIntervalsViewModel data context; it takes no
    /// dependencies, so it can be built without any injected services.
    /// </summary>
    public class PrepareUpdatesIntervalsCommandBuilder : AsyncGuardedDataContextCommandBuilder<IUpdatesIntervalsViewModel>, IPrepareUpdatesIntervalsCommandBuilder
    {
        /// <summary>
        /// Runs without the long-operation notice shown by the base class.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;

        public PrepareUpdatesIntervalsCommandBuilder()
        {
        }

        /// <summary>
        /// The settings section that opens the updates intervals.
        /// </summary>
        public const string UpdatesIntervalsSectionTitle = "SETTINGS_SECTION_SUB_TITLE_UPDATES_INTERVAL";

        /// <summary>
        /// The intervals offered, in seconds; 0, the stored default, updates as prices come.
        /// </summary>
        private static readonly int[] UpdatesIntervals = { 0, 1, 5, 10 };

        /// <summary>
        /// Offers the intervals and selects the stored one.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            var intervals = UpdatesIntervals.Select(interval => new UpdatesIntervalPO(interval)).ToList();
            DataContext.UpdateIntervals.ReplaceWith(intervals);
            DataContext.SelectedUpdatesInterval = intervals.FirstOrDefault(po => po.UpdatesInterval == Storage.Settings.UpdatesInterval);
            return Task.CompletedTask;
        }
    }
}
