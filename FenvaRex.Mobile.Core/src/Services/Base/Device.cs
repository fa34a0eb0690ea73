using FenvaRex.Mobile.Core.Enums.Platforms;

namespace FenvaRex.Mobile.Core.Services.Base
{
    /// <summary>
    /// The platform the core runs on, decided by the platform head's build symbols; a build for
    /// neither head (tests, servers) counts as Android.
    /// </summary>
    public static class Device
    {
        public static Platform GetPlatform()
        {
#if __IOS__
            return Platform.iOS;
#else
            return Platform.Android;
#endif
        }
    }
}
