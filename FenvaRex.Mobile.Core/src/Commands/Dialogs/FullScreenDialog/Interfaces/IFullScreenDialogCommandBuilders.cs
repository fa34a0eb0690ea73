using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Dialogs.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Dialogs.FullScreenDialog.Interfaces
{
    /// <summary>
    /// Builds the cancel command of a full-screen dialog.
    /// </summary>
    public interface ICancelCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IFullScreenDialogViewModel>
    {
    }

    /// <summary>
    /// Builds the confirm command of a full-screen dialog.
    /// </summary>
    public interface IConfirmCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IFullScreenDialogViewModel>
    {
    }
}
