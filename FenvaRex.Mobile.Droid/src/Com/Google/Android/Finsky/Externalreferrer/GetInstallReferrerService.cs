/*
 * Java binding of the install-referrer service interface as an Android IInterface. Its one method
 * is registered under the Java name a, and its JNI signature takes a Bundle and returns a Bundle.
 */
using Android.OS;
using Android.Runtime;

namespace Com.Google.Android.Finsky.Externalreferrer
{
    [Register("com/google/android/finsky/externalreferrer/IGetInstallReferrerService", "", "Com.Google.Android.Finsky.Externalreferrer.IGetInstallReferrerServiceInvoker")]
    public interface IGetInstallReferrerService : IInterface
    {
        [Register("a", "(Landroid/os/Bundle;)Landroid/os/Bundle;", "GetA_Landroid_os_Bundle_Handler:Com.Google.Android.Finsky.Externalreferrer.IGetInstallReferrerServiceInvoker, FenvaRex.Mobile.Droid")]
        Bundle A(Bundle p0);
    }
}
