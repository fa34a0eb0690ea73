/*
 * Provides the service for UI test hooks, marked for manual IoC registration. AttachToView is its
 * public entry point, and private helpers add and manage a control on the view.
 */
using FenvaRex.Mobile.Core.Services;
using UIKit;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Mobile.UITests.Backdoors.iOS.RuntimeBackdoors;

namespace FenvaRex.Mobile.iOS.Services.UI
{
    [ManualIoCRegistration]
    public class iOSUiTestBackdoorService : UiTestBackdoorService
    {
        public override void AttachToView()
        {
        }

        void AddControlToView()
        {
        }

        void EnsureControlCreatedAndRemovedFormView()
        {
        }
    }
}
