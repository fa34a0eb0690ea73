/*
 * Holds the settings for one dialog as a plain mutable bag exposed through IDialogPayload: a
 * style, two action buttons each with a title and a command, title, subtitle and message text, and
 * two checkbox labels. A caller creates it with the parameterless constructor and then sets only
 * the properties it needs. Each property reads and writes its backing field directly, with no
 * validation and no change notification.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Payloads.Dialogs.Interfaces;
using MvvmCross.Commands;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Payloads.Dialogs
{
    public class DialogPayload : IDialogPayload
    {
        /// <summary>
        /// Text fields start as string.Empty rather than null, so readers of this payload need no
        /// null check on them; only the two commands start as null.
        /// </summary>
        private DialogStyle dialogStyle = DialogStyle.Default;
        /// <summary>
        /// A consumer invoking either command has to allow for null unless a caller assigned one.
        /// </summary>
        private IMvxCommand primaryActionButtonTappedCommand = null;
        private IMvxCommand secondaryActionButtonTappedCommand = null;
        private string primaryActionButtonTitle = string.Empty;
        private string secondaryActionButtonTitle = string.Empty;
        private string title = string.Empty;
        private string subtitle = string.Empty;
        private string message = string.Empty;
        private string checkboxTitle = string.Empty;
        private string checkboxSubtitle = string.Empty;

        /// <summary>
        /// Until set, the properties read DialogStyle.Default, null commands and empty strings.
        /// </summary>
        public DialogStyle DialogStyle { get => dialogStyle; set => dialogStyle = value; }

        /// <summary>
        /// Setters store the value as given, so assigning null to a string property replaces its
        /// empty default with null; the no-null-check rule for text holds only while callers avoid
        /// that.
        /// </summary>
        public IMvxCommand PrimaryActionButtonTappedCommand { get => primaryActionButtonTappedCommand; set => primaryActionButtonTappedCommand = value; }

        public IMvxCommand SecondaryActionButtonTappedCommand { get => secondaryActionButtonTappedCommand; set => secondaryActionButtonTappedCommand = value; }

        public string PrimaryActionButtonTitle { get => primaryActionButtonTitle; set => primaryActionButtonTitle = value; }

        public string SecondaryActionButtonTitle { get => secondaryActionButtonTitle; set => secondaryActionButtonTitle = value; }

        public string Title { get => title; set => title = value; }

        public string Subtitle { get => subtitle; set => subtitle = value; }

        public string Message { get => message; set => message = value; }

        public string CheckboxTitle { get => checkboxTitle; set => checkboxTitle = value; }

        public string CheckboxSubtitle { get => checkboxSubtitle; set => checkboxSubtitle = value; }
        
        /// <summary>
        /// The body is empty because every default comes from the field initializers, which run
        /// before the constructor body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DialogPayload() {}
    }
}
