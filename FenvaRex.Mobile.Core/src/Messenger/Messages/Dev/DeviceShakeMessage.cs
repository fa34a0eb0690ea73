/*
 * Messenger message with no data beyond its sender; its type alone signals a device shake.
 */
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Dev;

public class DeviceShakeMessage : MvxMessage
{
    public DeviceShakeMessage(object sender) : base(sender)
    {
    }
}
