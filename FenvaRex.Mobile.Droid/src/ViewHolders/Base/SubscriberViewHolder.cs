/*
 * Links the data context's subscription to the row being on screen. Attaching subscribes it if it
 * is not already subscribed, and detaching unsubscribes it if it is. Both calls are started with
 * Task.Run and not awaited, so the window callbacks return at once. The Subscribed checks stop
 * repeated attach or detach events from calling Subscribe or Unsubscribe twice in a row.
 */
using System;
using System.Threading.Tasks;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Base
{
    public class SubscriberViewHolder : MvxRecyclerViewHolder
    {
        public SubscriberViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected SubscriberViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }
        
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            if (DataContext is ISubscriber subscriber && !subscriber.Subscribed)
            {
                Task.Run(subscriber.Subscribe);
            }
        }

        public override void OnDetachedFromWindow()
        {
            if (DataContext is ISubscriber subscriber && subscriber.Subscribed)
            {
                Task.Run(subscriber.Unsubscribe);
            }
            base.OnDetachedFromWindow();
        }
    }
}
