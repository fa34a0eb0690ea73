/*
 * Wraps the Localytics SDK so callers can use it before it is set up. Each call goes through
 * EnsureInitialized, which either runs it at once after initialization or parks it in one of two
 * queues. Initialize applies options from IConfigService and auto-integrates with the Application
 * on a background task. It then sets _isInitialized, drains the plain-action queue, and afterwards
 * awaits the value-producing actions in order. Inbox refresh bridges the SDK's listener callback
 * to a Task. LocalyticsHackAndSlash uses Java reflection on SDK internals to zero the inbox
 * manager's last refresh time and then asks whether a refresh is allowed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Extensions.ActionExtensions;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.Services.Analytics;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Droid.Listeners;
using FenvaRex.Mobile.Droid.Services.Interfaces;
using LocalyticsMaui.Android;

namespace FenvaRex.Mobile.Droid.Services.Analytics
{
    public class DroidLocalyticsWrapper : IDroidLocalyticsWrapper
    {
        private readonly LocalyticsSDK _localytics;
        private readonly IConfigService _configService;
        /// <summary>
        /// Holds void actions requested before initialization; the initialize task drains this
        /// queue before the result queue.
        /// </summary>
        private readonly ConcurrentQueue<Action> _initializationQueue = new ConcurrentQueue<Action>();
        /// <summary>
        /// Holds actions that produce a value; each is awaited in turn and its result is set on its
        /// own completion source.
        /// </summary>
        private readonly ConcurrentQueue<IInitializationAction> _initializationQueueWithResult = new ConcurrentQueue<IInitializationAction>();

        /// <summary>
        /// Volatile because it is written on the Task.Run thread and read by callers on other
        /// threads without a lock.
        /// </summary>
        private volatile bool _isInitialized;
        /// <summary>
        /// Kept so that repeated Initialize calls made while setup runs return the same task
        /// instead of starting a second one.
        /// </summary>
        private Task _initializeTask;
        private string _pushRegistrationId;

        public DroidLocalyticsWrapper(IConfigService configService)
        {
            _configService = configService;
            _localytics = LocalyticsSDK.SharedInstance;
        }

        public string PushRegistrationId
        {
            get => _pushRegistrationId;
            // The value is stored at once so the getter reflects it, while pushing it to
            // Localytics waits for initialization. The lambda reads the field when it runs, so the
            // latest value set before then is the one applied.
            set
            {
                _pushRegistrationId = value;
                EnsureInitialized(() => { Localytics.PushRegistrationId = _pushRegistrationId; });
            }
        }

        public Task Initialize(object platformLaunchNativeObject)
        {
            // Without an Android app key, Localytics is never set up, so queued actions stay
            // queued and tasks returned by EnsureInitialized stay pending.
            if (string.IsNullOrEmpty(_configService["Keys:Localytics:Android"]))
            {
                return Task.CompletedTask;
            }

            // Only an Android Application can be auto-integrated. Any other argument, or a call
            // after initialization succeeded, returns a completed task without doing any work.
            if (!(platformLaunchNativeObject is Application requiredPlatformLaunchNativeObject) || _isInitialized)
            {
                return Task.CompletedTask;
            }

            if (_initializeTask != null)
            {
                return _initializeTask;
            }

            _initializeTask = Task.Run(async () =>
            {
                SetLocalyticsOptions();
                Localytics.AutoIntegrate(requiredPlatformLaunchNativeObject);
                // The flag is set before draining, so calls arriving from now on run directly
                // rather than joining a queue that is being emptied.
                _isInitialized = true;

                while (_initializationQueue.TryDequeue(out var action))
                {
                    action();
                }

                // Value-producing actions run after all plain actions, one at a time, each awaited
                // before the next is dequeued.
                while (_initializationQueueWithResult.TryDequeue(out var initializationAction))
                {
                    await initializationAction.PerformAndSetResult();
                }
            });

            return _initializeTask;
        }

        public void SetCustomerUserId(string customerId)
        {
            EnsureInitialized(() => { _localytics.SetCustomerId(customerId, false); });
        }

        public void OnActivityResume(Activity activity)
        {
            EnsureInitialized(() => { Localytics.OnActivityResume(activity); });
        }

        public void OnActivityPause(Activity activity)
        {
            EnsureInitialized(() => { Localytics.OnActivityPause(activity); });
        }

        public void HandlePushNotificationOpened(Intent intent)
        {
            EnsureInitialized(() => { Localytics.HandlePushNotificationOpened(intent); });
        }

        public void OnNewIntent(Activity activity, Intent intent)
        {
            EnsureInitialized(() => { Localytics.OnNewIntent(activity, intent); });
        }

        public Task<bool> HandleFirebaseMessage(IDictionary<string, string> remoteMessageData)
        {
            // Wrapping the SDK's bool answer in an async lambda selects the generic overload, so
            // the returned task carries that answer once initialization has run.
            return EnsureInitialized(async () => { return Localytics.HandleFirebaseMessage(remoteMessageData); });
        }

        [SuppressMessage("ReSharper", "StringLiteralTypo", Justification = "Localytics defined argument.")]
        public void TagEvent(string eventName, IDictionary<string, string> attributes = null, long? customerValueIncrease = null)
        {
            EnsureInitialized(() => { _localytics.TagEvent(eventName, attributes, customerValueIncrease); });
        }

        public void SetLocationMonitoringEnabled(bool enabled)
        {
            EnsureInitialized(() => { _localytics.SetLocationMonitoringEnabled(enabled); });
        }

        /// <summary>
        /// Any exception thrown by the reflection chain, such as a missing class, method or field,
        /// is reported as false rather than propagated.
        /// </summary>
        public bool TryResetCache()
        {
            try
            {
                return LocalyticsHackAndSlash.HackCanRefreshInboxMethod();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Bridges the callback API to a Task. Once initialized, the refresh is started on a
        /// thread-pool thread and the listener converts each SDK campaign into a CiInboxCampaign.
        /// Any exception from the call or from the conversion faults the task instead of escaping.
        /// </summary>
        public Task<IInboxCampaign[]> RefreshInboxCampaigns()
        {
            var taskCompletionSource = new TaskCompletionSource<IInboxCampaign[]>();

            EnsureInitialized(() =>
            {
                Task.Run(() =>
                {
                    try
                    {
                        Localytics.RefreshInboxCampaigns(new InboxRefreshListener(inboxCampaigns =>
                        {
                            try
                            {
                                var ciInboxCampaigns = inboxCampaigns
                                    .Select(x => new CiInboxCampaign(x))
                                    .OfType<IInboxCampaign>()
                                    .ToArray();

                                taskCompletionSource.SetResult(ciInboxCampaigns);
                            }
                            catch (Exception e)
                            {
                                taskCompletionSource.SetException(e);
                            }
                        }));
                    }
                    catch (Exception e)
                    {
                        taskCompletionSource.SetException(e);
                    }
                });
            });

            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Runs the action now when initialized; otherwise it queues the action wrapped by
        /// EncloseWithCompletionSource and returns the accompanying task. The second flag check
        /// covers initialization finishing between the first check and the enqueue, after the
        /// initialize task's drain loop may already have ended. Without it, that action would stay
        /// queued forever.
        /// </summary>
        private Task EnsureInitialized(Action action)
        {
            if (_isInitialized)
            {
                action();
                return Task.CompletedTask;
            }

            var (internalAction, task) = action.EncloseWithCompletionSource();
            _initializationQueue.Enqueue(internalAction);

            if (_isInitialized)
            {
                while (_initializationQueue.TryDequeue(out var queuedAction))
                {
                    queuedAction();
                }
            }

            return task;
        }

        /// <summary>
        /// Same pattern for value-producing actions. InitializationAction&lt;T&gt; holds the
        /// delegate and a completion source, and the caller awaits that source's task. The repeated
        /// check drains the result queue here if initialization completed in the meantime.
        /// </summary>
        private async Task<T> EnsureInitialized<T>(Func<Task<T>> action)
        {
            if (_isInitialized)
            {
                return await action();
            }

            var initializationAction = new InitializationAction<T>(action);
            _initializationQueueWithResult.Enqueue(initializationAction);
            if (_isInitialized)
            {
                while (_initializationQueueWithResult.TryDequeue(out var queuedAction))
                {
                    await queuedAction.PerformAndSetResult();
                }
            }

            return await initializationAction.TaskCompletionSource.Task;
        }

        [SuppressMessage("ReSharper", "StringLiteralTypo", Justification = "Localytics defined option arguments.")]
        private void SetLocalyticsOptions()
        {
            // The app key comes from the same config entry whose emptiness Initialize checks.
            Localytics.SetOption("ll_app_key", _configService["Keys:Localytics:Android"]);
            // The session timeout is passed in seconds from AnalyticsService.SessionTimeout; for
            // example, a 30-minute TimeSpan would give 1800.
            Localytics.SetOption("ll_session_timeout_seconds", AnalyticsService.SessionTimeout.TotalSeconds);
            // FCM push services and the push tracking activity are switched off in the SDK, and
            // Firebase messages are passed in by HandleFirebaseMessage.
            Localytics.SetOption("ll_fcm_push_services_enabled", false);
            Localytics.SetOption("ll_push_tracking_activity_enabled", false);
        }
    }

    /// <summary>
    /// There is no workaround currently possible to refresh the inbox campaigns on Android because LocalyticsSdk has a bug
    /// which doesn't reset the <see cref="FieldNames.InboxManager.LastRefreshTimeMillis"/> field of the inbox manager
    /// on logout.
    /// This can only be circumvented through reflection which is what we're doing here ...
    /// </summary>
    public static class LocalyticsHackAndSlash
    {
        /// <summary>
        /// Resolved by name on each access, so a renamed or removed SDK class surfaces as an
        /// exception that TryResetCache turns into false.
        /// </summary>
        private static Java.Lang.Class LocalyticsManagerClass => Java.Lang.Class.ForName(TypeNames.LocalyticsManager);

        /// <returns> True if the inbox campaigns can be refreshed. </returns>
        public static bool HackCanRefreshInboxMethod()
        {
            // Walks the SDK's private object graph: the singleton manager, then its marketing
            // handler, then the handler's inboxManager field.
            var localyticsManager = GetLocalyticsManager();
            var marketingHandler = GetMarketingHandler(localyticsManager);
            var inboxManager = GetInboxManager(marketingHandler);

            // Zeroing the last refresh time means canRefreshInbox is evaluated against a refresh
            // time of 0 rather than the stored one.
            SetLastRefreshTimeMillis(inboxManager, 0);

            //      $workaround: this will fail if lastRefreshTimeMillis is not reset
            return CanRefreshInbox(marketingHandler);
        }

        /// <returns> The static instance of the <see cref="TypeNames.LocalyticsManager"/> class. </returns>
        private static Java.Lang.Object GetLocalyticsManager()
        {
            // getInstance is static, so Invoke receives null as the target; making it accessible
            // lets a non-public method be called.
            var getInstanceMethod = LocalyticsManagerClass.GetDeclaredMethod(MethodNames.LocalyticsManager.GetInstance);
            getInstanceMethod.Accessible = true;

            return getInstanceMethod.Invoke(null);
        }

        /// <summary>
        /// Invokes getMarketingHandler method on the <see cref="TypeNames.LocalyticsManager"/>.
        /// </summary>
        /// <param name="localyticsManager"> The assumed instance of the <see cref="TypeNames.LocalyticsManager"/> class. </param>
        /// <returns> The marketing handler of the <see cref="TypeNames.LocalyticsManager"/> instance. </returns>
        [SuppressMessage("ReSharper", "UnusedParameter.Local")]
        private static Java.Lang.Object GetMarketingHandler(Java.Lang.Object localyticsManager)
        {
            // The method is looked up on the manager's runtime class, and GetDeclaredMethod only
            // finds methods declared on that exact class, not inherited ones.
            var getInstanceMethod = localyticsManager.Class.GetDeclaredMethod(MethodNames.LocalyticsManager.GetMarketingHandler);
            getInstanceMethod.Accessible = true;

            return getInstanceMethod.Invoke(localyticsManager);
        }

        /// <summary>
        /// Obtains the inboxManager field value from the marketing handler.
        /// </summary>
        /// <param name="marketingHandler"> The assumed instance of the MarketingHandler class. </param>
        /// <returns> The private field value of the MarketingHandler class. </returns>
        [SuppressMessage("ReSharper", "UnusedParameter.Local")]
        private static Java.Lang.Object GetInboxManager(Java.Lang.Object marketingHandler)
        {
            // Private field read: Accessible must be set before Get, or Java rejects the access.
            var diskCacheManagerField = marketingHandler.Class.GetDeclaredField(FieldNames.MarketingHandler.InboxManager);
            diskCacheManagerField.Accessible = true;

            return diskCacheManagerField.Get(marketingHandler);
        }

        /// <summary>
        /// Sets the value of the 'lastRefreshTimeMillis' field of the InboxManager class.
        /// </summary>
        /// <param name="inboxManager"> The assumed instance of the InboxManager class. </param>
        /// <param name="lastRefreshTimeMillis"> The new value of the 'lastRefreshTimeMillis' field of the InboxManager class. </param>
        [SuppressMessage("ReSharper", "UnusedParameter.Local")]
        private static void SetLastRefreshTimeMillis(Java.Lang.Object inboxManager, int lastRefreshTimeMillis)
        {
            var setLastRefreshTimeMillisField = inboxManager.Class.GetDeclaredField(FieldNames.InboxManager.LastRefreshTimeMillis);
            setLastRefreshTimeMillisField.Accessible = true;

            setLastRefreshTimeMillisField.Set(inboxManager, lastRefreshTimeMillis);
        }

        /// <summary>
        /// Invokes 'canRefreshInbox' method on the MarketingHandler class.
        /// </summary>
        /// <param name="marketingHandler"> The assumed instance of the MarketingHandler class. </param>
        /// <returns> True if the inbox campaigns can be refreshed. </returns>
        [SuppressMessage("ReSharper", "UnusedParameter.Local")]
        private static bool CanRefreshInbox(Java.Lang.Object marketingHandler)
        {
            var canRefreshInboxMethod = marketingHandler.Class.GetDeclaredMethod(MethodNames.MarketingHandler.CanRefreshInbox);
            canRefreshInboxMethod.Accessible = true;

            // The Java result is converted to bool here; if it cannot be, the exception reaches
            // TryResetCache, which returns false.
            return (bool)canRefreshInboxMethod.Invoke(marketingHandler);
        }

        /// <summary>
        /// Fully qualified Java class name used with Class.ForName; it must match the SDK's package
        /// exactly.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        private static class TypeNames
        {
            public const string LocalyticsManager = "com.localytics.androidx.LocalyticsManager";
        }

        /// <summary>
        /// Java method names of the SDK internals, looked up with GetDeclaredMethod.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        private static class MethodNames
        {
            public static class LocalyticsManager
            {
                public const string GetInstance = "getInstance";
                public const string GetMarketingHandler = "getMarketingHandler";
            }

            public static class MarketingHandler
            {
                public const string CanRefreshInbox = "canRefreshInbox";
            }
        }

        /// <summary>
        /// Private Java field names read or written through GetDeclaredField.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        private static class FieldNames
        {
            public static class InboxManager
            {
                public const string LastRefreshTimeMillis = "lastRefreshTimeMillis";
            }

            public static class MarketingHandler
            {
                public const string InboxManager = "inboxManager";
            }
        }
    }
}
