/*
 * Provides the platform console window service, registered as a single instance through its
 * attribute. It overrides logging a message, switching the console on or off and refreshing the
 * view. Adding elements to the view is kept in a private helper.
 */
using UIKit;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.Logging;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.Core.Constants.Keyboard;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.iOS.UILibrary.Containers;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.Services.Keyboard;

namespace FenvaRex.Mobile.iOS.Services.UI
{
    [SingleInstanceIoCRegistration(runInBackground: false)]
    public class iOSConsoleWindowService : ConsoleWindowService
    {
        public override void Log(string message)
        {
        }

        public override void SetConsoleState(bool isEnabled)
        {
        }

        public override void UpdateView()
        {
        }

        void AddElementsToView()
        {
        }
    }
}
