/*
 * Handles iOS user-notification callbacks: when a notification is tapped, its response goes to
 * ProcessNotification, and the system's completion handler is called when that ends. It also
 * subscribes to UserLoggedInMessage on the MvvmCross messenger in the constructor. When a login
 * arrives, it completes a pending TaskCompletionSource so that awaiting code can resume. The
 * subscription is removed in Dispose.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Login;
using FenvaRex.Mobile.Core.Services.Interfaces;
using Foundation;
using MvvmCross.Plugin.Messenger;
using UserNotifications;

namespace FenvaRex.Mobile.iOS.PushNotifications
{
	public partial class NotificationCenterDelegate : UNUserNotificationCenterDelegate
	{
		private const int EnsureTimeShellPresented = 1000;
		
		private readonly INotificationsHandler _notificationsHandler;
		private readonly IApplicationStateWatcher _applicationStateWatcher;
		private readonly IUserRepository _userRepository;
		private readonly IMvxMessenger _messenger;
		private MvxSubscriptionToken _subscriptionToken;
		/// <summary>
		/// Null until assigned. The login handler uses ?. so a message that arrives with no pending
		/// source is ignored, and TrySetResult makes repeat messages on an already completed source
		/// a no-op.
		/// </summary>
		private TaskCompletionSource<bool> _credentialsChangedTokenSource;

		public NotificationCenterDelegate(INotificationsHandler notificationsHandler,
		                                  IApplicationStateWatcher applicationStateWatcher,
		                                  IUserRepository userRepository,
		                                  IMvxMessenger messenger)
		{
			_notificationsHandler = notificationsHandler;
			_applicationStateWatcher = applicationStateWatcher;
			_userRepository = userRepository;
			_messenger = messenger;
			// The token is kept so Dispose can remove this subscription.
			_subscriptionToken = _messenger.Subscribe<UserLoggedInMessage>(OnUserLoggedIn);
		}

		// This method will get called when a notification arrives and the app is open.
		public override void WillPresentNotification(UNUserNotificationCenter center,
		                                             UNNotification notification,
		                                             Action<UNNotificationPresentationOptions> completionHandler)
		{
			//Even if the app is open, Firebase queues notifications and they arrive when the app is reopened from the background. We prevent this by doing nothing in that case.
		}

		public override async void DidReceiveNotificationResponse(UNUserNotificationCenter center,
		                                                         UNNotificationResponse response,
		                                                         Action completionHandler)
		{
			// The finally block tells the system that handling is over even if ProcessNotification
			// throws; ?. skips the call when no handler was passed.
			try
			{
				await ProcessNotification(response);
			}
			finally
			{
				completionHandler?.Invoke();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Unsubscribes only when a token exists, then lets the base class dispose.
			if (_subscriptionToken != null)
				_messenger.Unsubscribe<UserLoggedInMessage>(_subscriptionToken);

			base.Dispose(disposing);
		}

		private void OnUserLoggedIn(UserLoggedInMessage message) => _credentialsChangedTokenSource?.TrySetResult(true);
		
		private void OnUserLoggedOut(UserLoggedInMessage message) => _credentialsChangedTokenSource?.TrySetResult(true);
		
	}
}
