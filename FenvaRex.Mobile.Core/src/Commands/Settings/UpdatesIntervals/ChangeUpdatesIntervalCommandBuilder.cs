/*
 * Stores the updates interval the user picks on an IUpdatesIntervalsViewModel screen and marks
 * that choice as selected. The guarded command base runs ExecuteCommandAction with the picked
 * UpdatesIntervalPO. The action works synchronously and returns an already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.UpdatesIntervals;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Settings.UpdatesIntervals
{
    public class ChangeUpdatesIntervalCommandBuilder :
        AsyncGuardedDataContextCommandBuilder<IUpdatesIntervalsViewModel, UpdatesIntervalPO>,
        IChangeUpdatesIntervalCommandBuilder
    {
        /// <summary>
        /// The getter-only auto-property is never assigned, so it is always false and this command
        /// asks for no long-operation notice.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChangeUpdatesIntervalCommandBuilder()
        {
        }

        /// <summary>
        /// Keeps the picked interval in the settings and shows it as the selected one.
        /// </summary>
        protected override Task ExecuteCommandAction(UpdatesIntervalPO parameter, CancellationToken cancellationToken = default)
        {
            // The settings are written before the view model's selection changes. A null parameter
            // throws here, before anything is stored.
            Storage.Settings.UpdatesInterval = parameter.UpdatesInterval;
            DataContext.SelectedUpdatesInterval = parameter;
            return Task.CompletedTask;
        }
    }
}
