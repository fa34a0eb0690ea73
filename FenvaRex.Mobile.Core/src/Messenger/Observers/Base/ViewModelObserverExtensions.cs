using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Base
{
    public static class ViewModelObserverExtensions
    {
        /// <summary>
        /// The screen's own observers, started and stopped with the screen's.
        /// </summary>
        public static void SubscribeAllMessenger(this ViewModelBase viewModel, object owner, IEnumerable<IMessageObserver> observers) =>
            viewModel.AddObservers(observers);

        /// <summary>
        /// A subscription of the owner's, on the main thread, that lasts until its token is disposed.
        /// </summary>
        public static MvxSubscriptionToken Subscribe<TMessage>(this IMvxMessenger messenger, object owner, Action<TMessage> deliveryAction)
            where TMessage : MvxMessage =>
            messenger.SubscribeOnMainThread(deliveryAction, MvxReference.Strong);
    }
}
