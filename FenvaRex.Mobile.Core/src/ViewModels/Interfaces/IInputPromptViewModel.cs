namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    using System.Runtime.CompilerServices;
    using FenvaRex.Mobile.Core.ViewModels.Base;
    using MvvmCross.Commands;

    /// <summary>
    ///    Defines the <see cref="IInputPromptViewModel" />
    /// </summary>
    public interface IInputPromptViewModel : IViewModelBase
    {
        #region Properties

        /// <summary>
        ///     Gets the <see cref="IMvxCommand" />
        /// </summary>
        IMvxCommand SubmitCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        ///     Gets the <see cref="IMvxCommand" />
        /// </summary>
        IMvxCommand CancelCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        #endregion
    }
}
