using System;
using MvvmCross;

namespace FenvaRex.Mobile.Core
{
    /// <summary>
    /// Hands a caller's note to the logger of the kind when the app has one, else runs the fallback.
    /// </summary>
    public static class LoggerHandlingExtensions
    {
        public static void TryHandleInLogger<TLogger>(this object source, Action<TLogger> handle, Action<object> otherwise)
            where TLogger : class
        {
            if (Mvx.IoCProvider?.CanResolve<TLogger>() == true)
                handle(Mvx.IoCProvider.Resolve<TLogger>());
            else
                otherwise(source);
        }
    }
}
