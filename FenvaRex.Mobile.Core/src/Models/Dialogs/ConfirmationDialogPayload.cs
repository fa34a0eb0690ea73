/*
 * Carries the title and message for a confirmation dialog, and offers a shared Empty instance that
 * can stand for a dialog with no text.
 */
using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Dialogs
{
    public class ConfirmationDialogPayload : IConfirmationDialogPayload
    {
        public static readonly IConfirmationDialogPayload Empty = new EmptyConfirmationDialogPayload();

        private readonly string _title;
        private readonly string _message;

        public ConfirmationDialogPayload(string title, string message)
        {
            _title = title;
            _message = message;
        }

        private ConfirmationDialogPayload()
        {
        }

        public string Title => _title;

        public string Message => _message;

        /// <summary>
        /// Nested so it can reach the outer class's constructors; it passes empty strings, so
        /// Empty's Title and Message are empty rather than null.
        /// </summary>
        private class EmptyConfirmationDialogPayload : ConfirmationDialogPayload
        {
            public EmptyConfirmationDialogPayload() : base(string.Empty, string.Empty)
            {
            }
        }
    }
}
