using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// Asks for the snackbar of a modal that has just been dismissed to be shown.
    /// </summary>
    public class RequestSnackbarMessage : MvxMessage
    {
        public RequestSnackbarMessage(object sender)
            : base(sender)
        {
        }
    }
}
