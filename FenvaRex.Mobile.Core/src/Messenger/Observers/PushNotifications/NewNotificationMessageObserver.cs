/*
 * Declares the observer of NewNotificationMessage on the MessageObserver base, also marked as a
 * persistent observer and as IDisposable.
 */
using System;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;

namespace FenvaRex.Mobile.Core.Messenger.Observers.PushNotifications
{
  public class NewNotificationMessageObserver : MessageObserver<NewNotificationMessage>, IPersistentMessageObserver, IMessageObserver, IDisposable
  {
  }
}
