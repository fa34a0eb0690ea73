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
    }
}
