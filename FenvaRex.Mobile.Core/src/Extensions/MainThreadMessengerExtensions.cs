using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class MainThreadMessengerExtensions
    {
        /// <summary>
        /// Publishes the message on the main thread, without waiting for it.
        /// </summary>
        public static Task PublishOnMainThreadAsync(this IMvxMessenger messenger, MvxMessage message)
        {
            return Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>()
                      .ExecuteOnMainThreadAsync(() => messenger.Publish(message));
        }
    }
}
