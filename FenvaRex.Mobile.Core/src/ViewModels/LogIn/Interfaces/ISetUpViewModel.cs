/*
 * The binding contract for a set-up prompt screen: an icon, three texts, and two buttons with
 * their labels and commands.
 */
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces
{
    public interface ISetUpViewModel
    {
        string IconPath { get; }
        string Headline { get; }
        string Subheadline { get; }
        string EnableButtonText { get; }
        string SkipForNowButtonText { get; }
        IMvxAsyncCommand EnableCommand { get; }
        IMvxAsyncCommand SkipForNowCommand { get; }
    }
}
