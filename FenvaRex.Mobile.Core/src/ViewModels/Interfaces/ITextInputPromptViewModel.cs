/*
 * Declares a text prompt view model that is opened with a prompt parameter, returns a prompt
 * result, and exposes a settable Prompt string.
 */
namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;
    using FenvaRex.Mobile.Core.ViewModels.Base;
    using MvvmCross.ViewModels;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// IResultViewModelBase supplies the parameter-and-result navigation contract and exposes the
    /// received parameter as NavigationParameter.
    /// </summary>
    public interface ITextInputPromptViewModel : IResultViewModelBase<ITextInputPromptParameter, ITextInputPromptResult>
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the Prompt
        /// </summary>
        string Prompt { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        #endregion
    }
}
