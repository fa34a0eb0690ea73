/*
 * View model for picking the interval at which prices update. Both commands come from builders
 * that are given this view model as data context before BuildCommand, so each command acts on this
 * instance. Initialization only runs the prepare command. The list and the selection are exposed
 * for binding.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Settings.UpdatesIntervals;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.UpdatesIntervals;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings
{
    /// <summary>
    /// The intervals prices are updated at: the prepare builder offers them, picking one stores it.
    /// </summary>
    [Title("UpdatesInterval")]
    public class UpdatesIntervalsViewModel : ViewModelBase, IUpdatesIntervalsViewModel
    {
        /// <summary>
        /// Private because it is run only by InitializeViewModel and is not bound to the view.
        /// </summary>
        private readonly IMvxAsyncCommand _prepareUpdatesIntervalsCommand;
        private UpdatesIntervalPO _selectedUpdatesInterval;

        public UpdatesIntervalsViewModel(IPrepareUpdatesIntervalsCommandBuilder prepareUpdatesIntervalsCommandBuilder,
            IChangeUpdatesIntervalCommandBuilder changeUpdatesIntervalCommandBuilder)
        {
            // AttachDataContext comes before BuildCommand so the built command is tied to this
            // instance.
            _prepareUpdatesIntervalsCommand = prepareUpdatesIntervalsCommandBuilder.AttachDataContext(this).BuildCommand();
            ChangeUpdatesIntervalCommand = changeUpdatesIntervalCommandBuilder.AttachDataContext(this).BuildCommand();
        }

        public UpdatesIntervalPO SelectedUpdatesInterval
        {
            get => _selectedUpdatesInterval;
            // SetProperty raises a change notification only when the value actually changes.
            set => SetProperty(ref _selectedUpdatesInterval, value);
        }

        /// <summary>
        /// Created once and get-only, so bindings keep the same collection instance.
        /// </summary>
        public ICiObservableCollection<UpdatesIntervalPO> UpdateIntervals { get; } = new CiObservableCollection<UpdatesIntervalPO>();

        public IMvxAsyncCommand<UpdatesIntervalPO> ChangeUpdatesIntervalCommand { get; }

        /// <summary>
        /// Initialization completes only when the prepare command has finished.
        /// </summary>
        protected override Task InitializeViewModel() => _prepareUpdatesIntervalsCommand.ExecuteAsync();
    }
}
