/*
 * Everything a dialog needs to render: its style, a title, a subtitle and a message, plus the
 * titles of two buttons and a checkbox. Each button has an MvvmCross command that runs when it is
 * tapped.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using MvvmCross.Commands;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Payloads.Dialogs.Interfaces
{
    public interface IDialogPayload
    {
        DialogStyle DialogStyle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The primary and secondary buttons each have their own command, so the dialog does not
        /// decide what a tap does.
        /// </summary>
        IMvxCommand PrimaryActionButtonTappedCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        IMvxCommand SecondaryActionButtonTappedCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The titles are plain strings, read separately from the commands they label.
        /// </summary>
        string PrimaryActionButtonTitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string SecondaryActionButtonTitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string Title { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string Subtitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string Message { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string CheckboxTitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string CheckboxSubtitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
