/*
 * Holds a full-screen dialog's presentation object, taken in Prepare, and exposes confirm and
 * cancel commands built from injected builders. The constructor also hands this view model to each
 * builder's execution context as its data context, when the builder has one. Confirming or
 * cancelling first closes the dialog through the navigation service, then runs the matching action
 * from the presentation object.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Dialogs.FullScreenDialog.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dialogs;
using FenvaRex.Mobile.Core.PresentationObjects.Dialogs.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Dialogs.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Dialogs
{
    /// <summary>
    /// Dialog model whose confirm and cancel commands run through guarded async wrappers.
    /// </summary>
    public class FullScreenDialogViewModel : ViewModelBase<IFullScreenDialogParams>, IFullScreenDialogViewModel
    {
        private IFullScreenDialogPO _fullScreenDialogPO;
        /// <summary>
        /// Both commands are created once in the constructor and returned unchanged by
        /// ConfirmCommand and CancelCommand.
        /// </summary>
        private readonly IMvxAsyncCommand _confirmCommand;
        private readonly IMvxAsyncCommand _cancelCommand;

        public FullScreenDialogViewModel(
            IConfirmCommandBuilder confirmCommandBuilder,
            ICancelCommandBuilder cancelCommandBuilder)
        {
            // Each command is built from its builder and run through
            // ResponseButtonCommandExtensions.ExecuteAsync.
            _confirmCommand = new GuardedAsyncMvxCommand<IMvxCommand>(confirmCommandBuilder, ResponseButtonCommandExtensions.ExecuteAsync);
            _cancelCommand = new GuardedAsyncMvxCommand<IMvxCommand>(cancelCommandBuilder, ResponseButtonCommandExtensions.ExecuteAsync);
            // The builders confirm and cancel this dialog.
            (confirmCommandBuilder as IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
            (cancelCommandBuilder as IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
        }

        public IFullScreenDialogPO FullScreenDialogPO
        {
            get => _fullScreenDialogPO;
            // Private setter: only Prepare assigns it, so the dialog's content comes solely from
            // its navigation parameters.
            private set => _fullScreenDialogPO = value;
        }

        public IMvxAsyncCommand ConfirmCommand => _confirmCommand;
        public IMvxAsyncCommand CancelCommand => _cancelCommand;

        public async Task ConfirmAsync()
        {
            // Close is awaited before the action runs, so the action starts only after closing
            // completes; if Prepare has not set FullScreenDialogPO, the next line throws a
            // NullReferenceException.
            await NavigationService.Close(this);
            await FullScreenDialogPO.ConfirmAction.ExecuteGuarded();
        }

        public async Task CancelAsync()
        {
            // Same order as ConfirmAsync, but runs the cancel action instead.
            await NavigationService.Close(this);
            await FullScreenDialogPO.CancelAction.ExecuteGuarded();
        }

        /// <summary>
        /// Only the presentation object is taken from the parameters; it stays null until Prepare
        /// runs.
        /// </summary>
        public override void Prepare(IFullScreenDialogParams parameter)
        {
            // A null parameter throws here, while a null presentation object is stored and only
            // fails later in ConfirmAsync or CancelAsync.
            FullScreenDialogPO = parameter.FullScreenDialogPO;
        }
    }
}
