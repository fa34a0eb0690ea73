/*
 * A static class that only holds a logger obtained from AppCenterInitializer under the class's own
 * name. It declares no extension methods.
 */
using Anotar.NLog;
using Foundation;
using FenvaRex.Mobile.Libs.Miscellaneous;
using NLog;

namespace FenvaRex.Mobile.iOS.Extensions.NSObjectExtensions
{
    public static class NSObjectExtensions
    {
        private static Logger AnotarLogger = AppCenterInitializer.GetAnotarLogger(nameof(NSObjectExtensions));
    }
}
