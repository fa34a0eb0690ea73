using FenvaRex.Domain.Interfaces;
using Foundation;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Services.Device
{
    /// <summary>
    /// Implements IPlatformCulture for iOS through a parameterless constructor.
    /// </summary>
    public class iOSPlatformCulture : IPlatformCulture
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSPlatformCulture()
        {
        }
    }
}
