/*
 * The root tab bar controller, shown as the window root inside a navigation controller whose bar
 * it hides. It styles a transparent tab bar and binds the bar's visibility and item selection to
 * ShellViewModel. On each tab selection it passes the tab's TabItemType to the view model,
 * navigates to that tab's default, and swaps the tab icon for the NIGO state. It also forwards
 * spotlight finishes to the shared orchestrator.
 */
using FenvaRex.Mobile.Core.Abstractions.ViewControllers.Base;
using FenvaRex.Mobile.Core.Configuration;
using FenvaRex.Mobile.Core.Statics;
using FenvaRex.Mobile.Core.Statics.Constants;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Helpers.Extensions;
using FenvaRex.Mobile.iOS.Spotlight;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Models;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using MvvmCross.Platforms.Ios.Views;
using System;
using System.Drawing;
using System.Threading.Tasks;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.App
{
    [MvxRootPresentationAttribute(WrapInNavigationController = true, AnimationOptions = UIViewAnimationOptions.TransitionCrossDissolve, AnimationDuration = 0.5f)]
    [Register("ShellViewController")]
    public class ShellViewController : MvxTabBarViewController<ShellViewModel>, IIOsSpotlightInteractor
    {
        /// <summary>
        /// This field is static, so it is shared by every shell instance.
        /// </summary>
        static bool _tabBarHidden;

        bool _isNIGO;

        /// <summary>
        /// The getter returns null while the tab bar is hidden, and the navigation controller
        /// otherwise. The setter stores nothing: assigning null while the bar is shown asks the
        /// navigation controller to refresh its status bar appearance, and any other assignment is
        /// ignored.
        /// </summary>
        public static UIViewController ViewControllerForStatusBarHidden
        {
            get
            {
                if (TabBarHidden)
                {
                    return null;
                }

                return SharedApplication.Instance.CurrentUINavigationController;
            }
            set
            {
                if (value != null || TabBarHidden)
                {
                    return;
                }

                SharedApplication.Instance.CurrentUINavigationController.SetNeedsStatusBarAppearanceUpdate();
            }
        }

        public static bool TabBarHidden
        {
            get => _tabBarHidden;
            set
            {
                _tabBarHidden = value;

                // Assigning null goes through the setter above, so a status bar refresh happens
                // only when the bar becomes visible.
                ViewControllerForStatusBarHidden = null;
            }
        }

        public bool IsNIGO
        {
            set
            {
                // Equal values return early, so the icon is recomputed only on a real change.
                if (value == _isNIGO)
                {
                    return;
                }

                _isNIGO = value;

                SetIsNIGOBadgeIfNeeded();
            }
        }

        public Color BadgeBackgroundColor
        {
            set => TabBarItem.BadgeColor = UIColor.FromRGBA(value.R, value.G, value.B, value.A);
        }


        public override UIViewController SelectedViewController
        {
            // Order matters here. The view model gets the new tab type and default navigation, and
            // the title is copied, before the base switches tabs. The badge check then runs again
            // because it acts only once SelectedViewController matches the view model's tab type.
            set
            {
                SetViewModelToDefault(value);

                SetNavigationItemTitleView(value);

                base.SelectedViewController = value;

                SetIsNIGOBadgeIfNeeded();
            }
        }

        public UIColor TabBarColor
        {
            set => TabBar.BarTintColor = value;
        }

        public UIColor TabBarImagesColor
        {
            set => TabBar.TintColor = value;
        }

        public UIColor TabBarSelectedImagesColor
        {
            set => TabBar.SelectedImageTintColor = value;
        }

        UITabBarItem MenuSectionTabBarItem
        {
            // Titles the given item with a localized menu label, using the login-ID variant when
            // the feature registry supports it.
            set => value.Title = ((!FeatureRegistry.IsLoginIdSupportedInMenu) ? LocalizableTextTags.LabelMenuPage : LocalizableTextTags.LabelMenuPageLoginIdSupport)
                .Localize(GeneralConstants.Plural);
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            // This 0.5 width is the resting value; SetTabBarShadowVisibility widens it while a
            // spotlight runs.
            TabBar.Layer.BorderWidth = (nfloat)0.50f;
            TabBar.Layer.BorderColor = UIColor.Clear.CGColor;
            TabBar.Layer.MasksToBounds = true;

            TabBar.AddGestureRecognizer(new UITabBarCheckTouchOutsideRecognizer(TabBarItem, TabBar));

            TabBar.Opaque = false;
            TabBar.BarStyle = UIBarStyle.Default;
            TabBar.BackgroundColor = UIColor.Clear;
            // Empty background and shadow images plus a clear background make the bar itself
            // transparent.
            TabBar.BackgroundImage = new UIImage();
            TabBar.ShadowImage = new UIImage();

            // This needs at least two tab items; index 1 is the one titled here.
            MenuSectionTabBarItem = TabBar.Items[1];

            // Spotlight start and end both feed the same handler, which takes the visibility flag.
            SpotlightOrchestratorLocator.OrchestratorWeakReference.TryGetTarget(out var orchestrator);
            orchestrator.OnSpotlightStart += SetTabBarShadowVisibility;
            orchestrator.OnSpotlightEnd += SetTabBarShadowVisibility;

            // Frame-based sizing with a flexible top margin keeps the bar at the bottom, and
            // ViewDidLayoutSubviews stretches its width.
            TabBar.TranslatesAutoresizingMaskIntoConstraints = true;
            TabBar.AutoresizingMask = UIViewAutoresizing.FlexibleTopMargin;
            TabBar.Translucent = true;

            this.CreateBinding(TabBar)
                .For(_ => _.Hidden)
                .To<ShellViewModel>(viewModel => viewModel.TabBarHidden)
                .Apply();

            NavigationController.SetNavigationBarHidden(true, false);

            Bind();
        }

        public override async void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            NavigationItem.Title = SelectedViewController?.NavigationItem.Title;

            SetIsNIGOBadgeIfNeeded();
        }

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);

            // Reports this appearance with false; ItemSelected reports tab switches with true.
            ViewModel?.TransitionReportCommand
                ?.Execute(new object[]
                {
                    NavigationController.GetType().Name,
                    GetType().Name,
                    false
                });
        }

        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();
            var tabBarFrame = TabBar.Frame;
            // The bar is sized by frame, so it is stretched to the view's width after each layout
            // pass.
            tabBarFrame.Width = View.Frame.Width;
            TabBar.Frame = tabBarFrame;
        }

        public override void ItemSelected(UITabBar tabbar, UITabBarItem item)
        {
            base.ItemSelected(tabbar, item);

            if (!(ViewModel?.TransitionReportCommand is null))
            {
                // The controller name is read on the UI thread; item.Tag must be a valid index into ViewControllers.
                var viewControllerName = ViewControllers[(int)item.Tag].GetType().Name;

                // The report runs on a thread-pool task that is not awaited, so a tab switch does
                // not wait for it.
                Task.Run(async () =>
                {
                    await ViewModel
                    .TransitionReportCommand
                    .ExecuteAsync(new object[]
                    {
                                viewControllerName,
                                ViewModel.GetType().Name,
                                true
                    });
                });
            }
        }

        public override void ShowTabView(UIViewController viewController, MvxTabPresentationAttribute attribute)
        {
            // An index of -1 means the controller is not among ViewControllers, or that array is
            // null.
            var index = ViewControllers != null ? Array.IndexOf(ViewControllers, viewController) : -1;

            if (index == -1)
            {
                // A new controller replaces the whole ViewControllers array with a single-entry
                // array.
                ViewControllers = new UIViewController[] { viewController };
                SelectedViewController = viewController;
                SetTitleAndTabBarItem(viewController, attribute);
            }
            else
            {
                // For a known controller, slot 0 is reused. It takes the incoming view and the
                // shell's current title before being reselected.
                var viewControllerStored = ViewControllers[0];
                viewControllerStored.View = viewController.View;
                viewControllerStored.NavigationItem.Title = NavigationItem.Title;

                SetViewModelToDefault(viewControllerStored);
                SetNavigationItemTitleView(viewControllerStored);

                SelectedViewController = viewControllerStored;
            }

            ViewControllerForStatusBarHidden = null;
        }

        public void AbortSpotlight()
        {
            SpotlightOrchestratorLocator.OrchestratorWeakReference.TryGetTarget(out var orchestrator);
            // An abort always animates and flags the request as an abort.
            orchestrator.FinishSpotlight(true, abortRequest: true);
        }

        public void FinishSpotlight(bool animate)
        {
            SpotlightOrchestratorLocator.OrchestratorWeakReference.TryGetTarget(out var orchestrator);
            orchestrator.FinishSpotlight(animate);
        }

        internal void SetTabBarShadowVisibility(bool visible = true)
        {
            // While a spotlight is visible the border is half the screen width, for example 187.5
            // points on a 375-point screen. Otherwise it returns to 0.5.
            TabBar.Layer.BorderWidth = visible ? (nfloat)(SharedApplication.Instance.ScreenBounds.Width * 0.5f) : (nfloat)0.50f;
        }

        protected override void SetTitleAndTabBarItem(UIViewController viewController, MvxTabPresentationAttribute attribute)
        {
            base.SetTitleAndTabBarItem(viewController, attribute);

            // The menu tab keeps its own title unless the legacy menu is enabled.
            if (viewController.TabBarItem.GetTabItemType() != TabItemType.Menu || FeatureRegistry.IsLegacyMenuEnabled)
            {
                viewController.TabBarItem.Title = viewController.Title;
            }
        }

        void SetViewModelToDefault(UIViewController value)
        {
            // Null skips all of this; otherwise the tab type is set before the badge check and the
            // default navigation.
            if (value is UIViewController currentSelectedViewController)
            {
                TabItemType tabItemType = currentSelectedViewController.TabBarItem.GetTabItemType();
                ViewModel.TabItemType = tabItemType;

                SetIsNIGOBadgeIfNeeded();

                ViewModel.GoToDefault(tabItemType);
            }
        }

        void SetNavigationItemTitleView(UIViewController viewController)
        {
            NavigationItem.Title = viewController.Title;
        }

        void SetIsNIGOBadgeIfNeeded()
        {
            // Nothing changes while the badge equals BadgeStatics.IsNIGO.
            if (TabBarItem.BadgeValue == BadgeStatics.IsNIGO)
            {
                return;
            }

            // Waits until the selection matches the tab type, so the icon lands on the right tab.
            if (SelectedViewController?.TabBarItem.GetTabItemType() != ViewModel.TabItemType)
            {
                return;
            }

            var tabImage = ViewModel.TabItemType.GetImage(_isNIGO);

            // Tag is used as an index into TabBar.Items, so each item's Tag must match its
            // position.
            TabBar.Items[(int)SelectedViewController.TabBarItem.Tag].Image = tabImage.Image;

            TabBar.Items[(int)SelectedViewController.TabBarItem.Tag].SelectedImage = tabImage.SelectedImage;
        }

        void Bind()
        {
            this.CreateBinding(TabBar)
                .For(_ => _.Hidden)
                .To<ShellViewModel>(viewModel => viewModel.TabBarHidden)
                .Apply();

            this.CreateBinding(TabBar)
                .For("ItemSelectedCommand")
                .To<ShellViewModel>(vm => vm.TabItemSelectedCommand)
                .Apply();
        }

        void ReleaseDesignerOutlets()
        {
        }
    }
}
