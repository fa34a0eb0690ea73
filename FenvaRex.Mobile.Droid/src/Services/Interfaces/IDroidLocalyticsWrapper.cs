/*
 * Extends the shared analytics wrapper with Android hooks: a push registration id, activity resume
 * and pause, opened-push and new-intent handling, and an asynchronous Firebase message handler
 * returning a bool. SplashScreenActivity calls these after waiting on Initialize.
 */
using Android.App;
using Android.Content;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Droid.Services.Interfaces
{
    public interface IDroidLocalyticsWrapper: ILocalyticsWrapper
    {
        string PushRegistrationId { get; set; }

        void OnActivityResume(Activity activity);
        void OnActivityPause(Activity activity);

        void HandlePushNotificationOpened(Intent intent);
        void OnNewIntent(Activity activity, Intent intent);
        Task<bool> HandleFirebaseMessage(IDictionary<string, string> remoteMessageData);
    }
}
