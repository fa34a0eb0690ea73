using System;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Navigation
{
    /// <summary>
    /// Asks to close every overlay, then open the location (a journey URI), optionally on another client account.
    /// </summary>
    public class RequestCloseOverlaysThenNavigate : MvxMessage
    {
        public RequestCloseOverlaysThenNavigate(Uri location) : base(typeof(RequestCloseOverlaysThenNavigate))
        {
            Location = location;
        }

        public Uri Location { get; }

        public string WithClientAccount { get; set; }
    }
}
