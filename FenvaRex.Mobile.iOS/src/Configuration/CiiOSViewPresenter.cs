/*
 * An iOS view presenter that adds two notifications to standard MvvmCross presentation.
 * WillPerformChildNavigation fires before a child presentation creates its view controller.
 * RootViewControllerChanged fires after the window's root is replaced and the status bar
 * appearance is refreshed. The constructor publishes the presenter through the static Instance, so
 * the most recently constructed presenter is the one other code reaches.
 */
using MvvmCross.Platforms.Ios.Presenters;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using MvvmCross.Platforms.Ios.Views;
using MvvmCross.Presenters;
using System;
using UIKit;
using FenvaRex.Mobile.Core.Configuration;
using FenvaRex.Mobile.Core.Statics;
using FenvaRex.Mobile.Core.Statics.Constants;
using FenvaRex.Mobile.iOS.Delegates;

namespace FenvaRex.Mobile.iOS.Configuration
{
    public class CiiOSViewPresenter : MvxIosViewPresenter
    {
        public event EventHandler WillPerformChildNavigation;

        public event RootViewControllerChanged RootViewControllerChanged;

        public static CiiOSViewPresenter Instance { get; private set; }

        public CiiOSViewPresenter(IUIApplicationDelegate applicationDelegate, UIWindow window)
            : base(applicationDelegate, window)
        {
            Instance = this;
        }

        public override void RegisterAttributeTypes()
        {
            base.RegisterAttributeTypes();

            // Re-registers child presentation so the event fires before the controller is created
            // and shown, while closing still uses the standard child close.
            AttributeTypesToActionsDictionary.Register<MvxChildPresentationAttribute>(
                (viewType, attribute, request) =>
                {
                    WillPerformChildNavigation?.Invoke(this, EventArgs.Empty);

                    var viewController = (UIViewController)this.CreateViewControllerFor(request);

                    return ShowChildViewController(viewController, attribute, request);
                },
                (viewModel, attribute) => CloseChildViewController(viewModel, attribute));
        }

        protected override void SetWindowRootViewController(UIViewController controller, MvxRootPresentationAttribute attribute = null)
        {
            base.SetWindowRootViewController(controller, attribute);

            // This runs after the base has swapped the root, so the status bar is re-evaluated
            // before listeners hear of the change.
            SharedApplication.Instance.CurrentUINavigationController.SetNeedsStatusBarAppearanceUpdate();

            RootViewControllerChanged?.Invoke();
        }
    }
}
