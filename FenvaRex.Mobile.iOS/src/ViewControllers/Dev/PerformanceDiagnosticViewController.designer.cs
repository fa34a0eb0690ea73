using Foundation;
using System.CodeDom.Compiler;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Dev
{
    [global::Foundation.Register("PerformanceDiagnosticViewController")]
    partial class PerformanceDiagnosticViewController
    {
        [Outlet]
        FenvaRex.Mobile.iOS.UILibrary.CiLabel DescriptionLabel { get; set; }


        [Outlet]
        FenvaRex.Mobile.iOS.UILibrary.TextInputs.CiPasswordTextInput PasswordInput { get; set; }


        [Outlet]
        UIKit.UITableView ResultTableView { get; set; }


        [Outlet]
        FenvaRex.Mobile.iOS.UILibrary.CiButton RunButton { get; set; }


        [Outlet]
        FenvaRex.Mobile.iOS.UILibrary.TextInputs.CiTextInput UsernameInput { get; set; }

        void ReleaseDesignerOutlets()
        {
            if (DescriptionLabel != null)
            {
                DescriptionLabel.Dispose();
                DescriptionLabel = null;
            }

            if (PasswordInput != null)
            {
                PasswordInput.Dispose();
                PasswordInput = null;
            }

            if (RunButton != null)
            {
                RunButton.Dispose();
                RunButton = null;
            }

            if (UsernameInput != null)
            {
                UsernameInput.Dispose();
                UsernameInput = null;
            }

            if (ResultTableView != null)
            {
                ResultTableView.Dispose();
                ResultTableView = null;
            }
        }
    }
}
