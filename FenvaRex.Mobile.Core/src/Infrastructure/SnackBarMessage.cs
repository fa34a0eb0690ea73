using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Infrastructure
{
    /// <summary>
    /// Asks for a snackbar that shows a plain text (the cancelled quote's message).
    /// </summary>
    public class SnackBarMessage : MvxMessage
    {
        public SnackBarMessage(object sender, string message) : base(sender)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
