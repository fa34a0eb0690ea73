using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Shared.Abstractions
{
    /// <summary>
    /// Tells the lists of positions that the user has closed positions, so they read them anew.
    /// </summary>
    public class EventAfterUserClosedPositions : MvxMessage
    {
        public EventAfterUserClosedPositions(object sender, object closedPositions) : base(sender)
        {
        }
    }
}
