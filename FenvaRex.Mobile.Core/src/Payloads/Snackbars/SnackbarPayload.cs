using System;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Payloads.Snackbars
{
    /// <summary>
    /// Data for one snackbar, including the commands the host raises on tap, expiry and button
    /// presses.
    /// </summary>
    public class SnackbarPayload : ISnackbarPayload
    {
        /// <summary>
        /// Messages longer than this switch the style to LongText; exactly 100 characters keeps the
        /// current style.
        /// </summary>
        private const int NormalSnackbarStyleCharacterLimit = 100;
        
        private string? _message;

        /// <summary>
        /// A fresh Guid per instance, so two payloads with identical content still have distinct
        /// ids.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();

        public string? Key { get; set; }

        public SnackbarStyle SnackbarStyle { get; set; }

        public string? Icon { get; set; }

        /// <summary>
        /// If true, the snackbar will be dismissed even if double touching (The Expire time from PTT = Expire time from Display)
        /// </summary>
        public bool DismissOnAnyTouch { get; set; }

        /// <summary>
        /// Snackbar message to be displayed 
        /// If input text has more than 100 character , the snack bar style will becomes <see cref="SnackbarStyle.LongText"/> by default.
        /// </summary>
        public string? Message
        {
            get => _message;
            set
            {
                _message = value;

                // The switch goes one way only: setting a shorter message later does not restore
                // the earlier style, and a null message leaves the style unchanged.
                if (_message?.Length > NormalSnackbarStyleCharacterLimit)
                {
                    SnackbarStyle = SnackbarStyle.LongText;
                }
            }
        }

        /// <summary>
        /// Snackbar button text which is displayed in right
        /// </summary>
        public string? ButtonText { get; set; }

        /// <summary>
        /// On by default, so showing this snackbar replaces others unless the caller opts out.
        /// </summary>
        public bool CancelsOtherSnackbars { get; set; } = true;

        public TimeSpan? ExpiresIn { get; set; }

        public bool IsExpired { get; set; }
        
        //Actions that parent project can subscribe and takes action on snackbar events
        public IMvxAsyncCommand? SnackbarTappedCommand { get; set; }
        public IMvxAsyncCommand? SnackbarExpiredCommand { get; set; }
        public IMvxAsyncCommand? ActionButtonTappedCommand { get; set; }
        public IMvxAsyncCommand? DismissButtonTappedCommand { get; set; }
    }
}
