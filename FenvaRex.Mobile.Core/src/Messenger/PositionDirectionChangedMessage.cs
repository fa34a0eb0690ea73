using FenvaRex.Domain.Enums;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// Published by a confirmation screen when its direction is set.
    /// </summary>
    public class PositionDirectionChangedMessage : MvxMessage
    {
        public PositionDirectionChangedMessage(object sender, Direction direction)
            : base(sender)
        {
            Direction = direction;
        }

        public Direction Direction { get; }
    }
}
