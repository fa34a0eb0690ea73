using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using MvvmCross;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.ForegroundHandlers
{
   /// <summary>
   /// The heads' way in for a push received in the foreground: it is published as a NewNotificationMessage,
   /// which NewNotificationMessageObserver hands to its category's foreground action.
   /// </summary>
   public static class NewNotificationAction
   {
      public static Task Execute(PushPayload payload)
      {
         Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new NewNotificationMessage(typeof(NewNotificationAction), payload));
         return Task.CompletedTask;
      }
   }
}
