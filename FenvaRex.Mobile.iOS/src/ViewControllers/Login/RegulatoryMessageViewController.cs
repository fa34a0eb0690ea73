/*
 * Presents the regulatory message as the app's root screen without a navigation controller. The
 * controller declares no outlets, bindings or layout of its own, so everything shown comes from
 * the base controller, the nib and the view model.
 */
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.Core.ViewModels;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using FenvaRex.Mobile.iOS.Converters;
using UIKit;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Attributes;
using FenvaRex.Mobile.iOS.Gestures;

namespace FenvaRex.Mobile.iOS.ViewControllers.Login
{
    [MvxRootPresentation (WrapInNavigationController = false)]
    [Register("RegulatoryMessageViewController")]
    public class RegulatoryMessageViewController : ViewControllerBase<RegulatoryMessageViewModel>
	{
	    #region XIB generated properties

        #pragma warning disable 169, 108, 114, 649

        private void ReleaseDesignerOutlets()
        {
        }
            
        #pragma warning restore 169, 108, 114, 649
      
	    #endregion
	}
}
