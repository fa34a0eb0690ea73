/*
 * Forwards a backdoor parameter to the shared BackdoorHandler, passing its own type as the second
 * argument.
 */
using FenvaRex.Mobile.UITests.Backdoors.Common.Handlers;

namespace FenvaRex.Mobile.UITests.Backdoors.Droid.Handlers
{
    public static class BackdoorHandlerDroid
    {
        public static string InvokeBackdoor(string parameter) =>
            BackdoorHandler.InvokeBackdoor(parameter, typeof(BackdoorHandlerDroid));
    }
}
