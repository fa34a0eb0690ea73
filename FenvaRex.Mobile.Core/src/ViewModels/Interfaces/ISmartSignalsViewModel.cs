using FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Models.SmartSignals;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// Signal list that carries a disclaimer through IDisclaimerViewModel.
    /// </summary>
    public interface ISmartSignalsViewModel : IDisclaimerViewModel
    {
        ICiObservableCollection<ISmartSignalPO> Signals { get; }

        /// <summary>
        /// Exposed as an action object rather than a command, so loading state can be observed and
        /// retriggered from outside.
        /// </summary>
        ILoadSmartSignalsAction LoadSmartSignalsAction { get; }

        ISmartSignalPO SelectedSmartSignal { set; }

        /// <summary>
        /// Fired on a tap in the list; SelectedSmartSignal holds the tapped item.
        /// </summary>
        IMvxCommand SignalClickedCommand { get; }

        /// <summary>
        /// Every signal loaded so far, in the order shown; setting it shows the given order.
        /// </summary>
        ISmartSignalPO[] SignalPOsBatch { get; set; }

        /// <summary>
        /// The direction the sort action orders the batch in.
        /// </summary>
        SmartSignalsOrderBy OrderBy { get; }

        int CurrentSignalsCount { get; }

        /// <summary>
        /// True once a further load brought no new signals.
        /// </summary>
        bool ReachedEnd { get; }

        void ClearSignals();

        void AddSmartSignals(IEnumerable<ISmartSignalPO> signals);

        Task TryLoadNextBatch();
    }
}
