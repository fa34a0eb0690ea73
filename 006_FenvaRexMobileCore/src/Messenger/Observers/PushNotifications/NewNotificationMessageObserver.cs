using System;
using FenvaRex.Mobile.Application.PushNotifications.Constants;
using FenvaRex.Mobile.Core.Account.Interfaces;
using FenvaRex.Mobile.Core.Application.Lifecycle.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.UI.NotificationBanners.Constants;
using FenvaRex.Mobile.Core.UI.NotificationBanners.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Messages.Responses;

namespace FenvaRex.Mobile.Core.Messenger.Observers.PushNotifications
{
  /// <summary>
  /// Marked as a persistent observer of NewNotificationMessage; it is also IDisposable.
  /// </summary>
  public class NewNotificationMessageObserver : MessageObserver<NewNotificationMessage>, IPersistentMessageObserver, IMessageObserver, IDisposable
  {
  }
}
