using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core
{
    /// <summary>
    /// Publishes a message on the app's messenger.
    /// </summary>
    public static class MessageBus
    {
        public static Task DefaultPublish(MvxMessage message)
        {
            Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(message);
            return Task.CompletedTask;
        }
    }
}
