using System.Threading.Tasks;
namespace FenvaRex.Mobile.Core.ViewModels.Dialogs.Interfaces
{
    using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
    using FenvaRex.Mobile.Core.PresentationObjects.Dialogs.Interfaces;
    using FenvaRex.Mobile.Core.ViewModels.Base;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///    Defines the <see cref="IFullScreenDialogViewModel" />
    /// </summary>
    public interface IFullScreenDialogViewModel : IViewModelBase<IFullScreenDialogParams>
    {
        #region Properties

        /// <summary>
        ///     Gets the <see cref="IFullScreenDialogPO" />
        /// </summary>
        IFullScreenDialogPO FullScreenDialogPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        #endregion

        /// <summary>
        /// Closes the dialog as confirmed (the confirm button's command).
        /// </summary>
        Task ConfirmAsync();

        /// <summary>
        /// Closes the dialog as cancelled (the cancel button's command).
        /// </summary>
        Task CancelAsync();
    }
}
