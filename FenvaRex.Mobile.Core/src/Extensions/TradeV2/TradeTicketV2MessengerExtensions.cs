using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using MvvmCross;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class TradeTicketV2MessengerExtensions
    {
        /// <summary>
        /// Publishes without waiting for the subscribers.
        /// </summary>
        public static void PublishAndForget(this IMvxMessenger messenger, MvxMessage message) =>
            Task.Run(() => messenger.Publish(message));

        /// <summary>
        /// A screen's subscription to a message on the app's messenger, delivered on the thread asked for.
        /// </summary>
        public static MvxSubscriptionToken GetStandardSubscription<TMessage>(this ViewModelBase viewModel, Action<TMessage> deliveryAction,
            ThreadOption threadOption = ThreadOption.MainThread) where TMessage : MvxMessage
        {
            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            return threadOption switch
            {
                ThreadOption.PublisherThread => messenger.Subscribe(deliveryAction),
                ThreadOption.BackgroundThread => messenger.SubscribeOnThreadPoolThread(deliveryAction),
                _ => messenger.SubscribeOnMainThread(deliveryAction)
            };
        }
    }
}
