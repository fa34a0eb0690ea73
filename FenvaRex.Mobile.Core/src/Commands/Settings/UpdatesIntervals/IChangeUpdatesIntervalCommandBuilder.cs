using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.UpdatesIntervals;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Settings.UpdatesIntervals
{
    /// <summary>
    /// Builds the command of ChangeUpdatesIntervalCommandBuilder.
    /// </summary>
    public interface IChangeUpdatesIntervalCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IUpdatesIntervalsViewModel, UpdatesIntervalPO>
    {
    }
}
