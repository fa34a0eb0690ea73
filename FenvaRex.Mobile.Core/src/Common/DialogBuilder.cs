/*
 * Collects dialog fields through chained calls on one builder, and Create returns the filled
 * dialog. Each Add or Set call runs its assignment at once through Set and returns the same
 * builder, so calls chain in any order. A later call to the same method overwrites the earlier
 * value. Fields never set keep their defaults: null strings, false for IsCancellable, and the
 * default DialogStyle value.
 */
using System;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Core.Common
{
    /// <summary>
    /// Builds the dialog that IDialogService shows, one part per call.
    /// </summary>
    public class DialogBuilder : IDialogBuilder
    {
        /// <summary>
        /// Each builder instance holds one dialog, and every setter writes into it.
        /// </summary>
        private readonly Dialog _dialog = new Dialog();

        /// <summary>
        /// Returns a new builder on each read, so each dialog starts from empty fields.
        /// </summary>
        public static IDialogBuilder Builder => new DialogBuilder();

        public IDialogBuilder AddTitle(string title) => Set(() => _dialog.Title = title);

        public IDialogBuilder AddMessage(string message) => Set(() => _dialog.Message = message);

        public IDialogBuilder AddAccessibilityIdentifier(string id) => Set(() => _dialog.AccessibilityIdentifier = id);

        public IDialogBuilder AddSubtitle(string subtitle) => Set(() => _dialog.Subtitle = subtitle);

        public IDialogBuilder AddStyle(DialogStyle style) => Set(() => _dialog.Style = style);

        public IDialogBuilder AddFirstButton(string buttonText) => Set(() => _dialog.FirstButtonText = buttonText);

        public IDialogBuilder AddSecondButton(string buttonText) => Set(() => _dialog.SecondButtonText = buttonText);

        public IDialogBuilder SetCancellable(bool isCancellable) => Set(() => _dialog.IsCancellable = isCancellable);

        public IDialogBuilder AddCheckboxWithTitle(string checkboxTitle) => Set(() => _dialog.CheckboxTitle = checkboxTitle);

        public IDialogBuilder AddCheckboxSubtitle(string checkboxSubtitle) => Set(() => _dialog.CheckboxSubtitle = checkboxSubtitle);

        public IDialogBuilder AddClickLinkMessageAction(Action<string> action) => Set(() => _dialog.MessageClickLinkAction = action);

        /// <summary>
        /// Returns the same instance the builder keeps writing to, so calls made after Create still
        /// change the returned dialog.
        /// </summary>
        public IDialog Create() => _dialog;

        private IDialogBuilder Set(Action set)
        {
            set();
            return this;
        }

        /// <summary>
        /// Private, so callers only see it through IDialog.
        /// </summary>
        private class Dialog : IDialog
        {
            public string AccessibilityIdentifier { get; set; }
            public string Title { get; set; }
            public string Subtitle { get; set; }
            public string Message { get; set; }
            public string FirstButtonText { get; set; }
            public string SecondButtonText { get; set; }
            public bool IsCancellable { get; set; }
            public string CheckboxTitle { get; set; }
            public string CheckboxSubtitle { get; set; }
            public DialogStyle Style { get; set; }
            public Action<string> MessageClickLinkAction { get; set; }
        }
    }
}
