/*
 * Receives a JavaScript message as a name and a body string.
 */
using Java.Interop;

namespace FenvaRex.Mobile.Droid.Utilities.JavaScriptEventHandlers
{
    public interface IJavascriptEventListener
    {
        void ReceivedJavascriptMessage(string name, string body);
    }
}
