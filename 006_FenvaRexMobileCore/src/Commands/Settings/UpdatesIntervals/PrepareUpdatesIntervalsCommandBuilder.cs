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
    }
}
