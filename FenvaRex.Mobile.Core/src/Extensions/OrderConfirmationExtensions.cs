using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using MvvmCross;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// What the order confirmation calls on its messenger and its expiry option.
    /// </summary>
    public static class OrderConfirmationExtensions
    {
        /// <summary>
        /// Publishes on a pool thread, without waiting for the subscribers.
        /// </summary>
        public static void PublishOnBackgroundThread(this IMvxMessenger messenger, MvxMessage message) =>
            messenger.PublishAndForget(message);

        extension(IOrderExpirationTypeOption option)
        {
            public OrderApplicability OrderExpirationType => option.ExpiryType;

            /// <summary>
            /// A new option with the same expiry, from the expiry option factory: edits on it leave
            /// this one as it is.
            /// </summary>
            public IOrderExpirationTypeOption Clone()
            {
                var clone = Mvx.IoCProvider.Resolve<IOrderExpirationTypeOptionFactory>().CreateWithCancelledAndTimeOptions(
                    option.ExpiryType, "OrderExpirationOptionTitle", option.ExpiryDateTimeUtc, option.IsNewOrder, option.IsDMA);
                clone.IsOrderExpirationCalendarVisible = option.IsOrderExpirationCalendarVisible;
                return clone;
            }
        }
    }
}
