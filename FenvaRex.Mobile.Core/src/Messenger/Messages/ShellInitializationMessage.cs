using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// The shell has started (Error null) or could not start (Error one of StartShellErrors).
    /// </summary>
    public class ShellInitializationMessage : MvxMessage
    {
        public ShellInitializationMessage(object sender, string error) : base(sender)
        {
            Error = error;
        }

        public string Error { get; }
    }
}
