using MvvmCross.Plugin.Messenger;
using XM.UiLib.Navigation;

namespace FenvaRex.Mobile.Core.Messenger.Messages.SmartSignalsMessages
{
    /// <summary>
    /// An alert about the smart signals list (e.g. that a load brought none), with what follows it and how long it shows.
    /// </summary>
    public class SmartSignalMessage : MvxMessage
    {
        public SmartSignalMessage(object sender, string content, string messageTitle, MessagePostAction postAction, int duration, long? fromTime)
            : base(sender)
        {
            Content = content;
            MessageTitle = messageTitle;
            PostAction = postAction;
            Duration = duration;
            FromTime = fromTime;
        }

        public string Content { get; }

        public string MessageTitle { get; }

        public MessagePostAction PostAction { get; }

        public int Duration { get; }

        public long? FromTime { get; }
    }
}
