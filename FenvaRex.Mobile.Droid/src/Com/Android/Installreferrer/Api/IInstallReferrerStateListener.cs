/*
 * Binds the Java install-referrer state listener so C# classes can implement it. Each Register
 * attribute gives the Java type or method name, its JNI signature and the invoker handler that
 * relays calls from Java. Setup completion passes a single int.
 */
using Android.Runtime;

namespace Com.Android.Installreferrer.Api
{
    [Register("com/android/installreferrer/api/InstallReferrerStateListener", "", "Com.Android.Installreferrer.Api.IInstallReferrerStateListenerInvoker")]
    public interface IInstallReferrerStateListener : IJavaObject
    {
        [Register("onInstallReferrerServiceDisconnected", "()V", "GetOnInstallReferrerServiceDisconnectedHandler:Com.Android.Installreferrer.Api.IInstallReferrerStateListenerInvoker, FenvaRex.Mobile.Droid")]
        void OnInstallReferrerServiceDisconnected();

        [Register("onInstallReferrerSetupFinished", "(I)V", "GetOnInstallReferrerSetupFinished_IHandler:Com.Android.Installreferrer.Api.IInstallReferrerStateListenerInvoker, FenvaRex.Mobile.Droid")]
        void OnInstallReferrerSetupFinished(int p0);
    }
}
