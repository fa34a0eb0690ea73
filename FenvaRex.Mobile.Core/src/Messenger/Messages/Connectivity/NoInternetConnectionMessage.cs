using System;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Connectivity
{
    /// <summary>
    /// A call failed because there is no internet connection.
    /// </summary>
    public class NoInternetConnectionMessage : MvxMessage
    {
        public NoInternetConnectionMessage(object sender, Exception exception) : base(sender)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
