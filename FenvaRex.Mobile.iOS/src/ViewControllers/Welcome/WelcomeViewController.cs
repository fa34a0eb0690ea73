/*
 * Drives the welcome screen: a carousel of ViewModel.CarouselItems in a collection view, a page
 * control kept in step with it, and buttons and labels whose titles, commands and visibility come
 * from WelcomeViewModel. Bind runs once from ViewDidLoad. It connects the page control and
 * carousel source events so they scroll the collection view, then applies the MvvmCross bindings.
 * The navigation bar is hidden on appearance while a showcase booking is in progress and shown
 * again on disappearance. A non-animated appearance jumps straight to the view model's current
 * carousel index.
 */
using System;
using System.Drawing;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.Constants.Exceptions;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using UIKit;
using System.Linq;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.ViewControllers.CollectionViewSources;
using FenvaRex.Mobile.iOS.ViewControllers.Welcome.CollectionViewSources;
using FenvaRex.Mobile.iOS.ViewControllers.Welcome.CollectionViewSources.WelcomeScreenCarousel;
using FenvaRex.Mobile.iOS.ViewControllers.Welcome.TableViewSources;
using FenvaRex.Mobile.iOS.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding;

namespace FenvaRex.Mobile.iOS.ViewControllers.Welcome
{
    [Register("WelcomeViewController")]
    public class WelcomeViewController : ViewControllerBase<WelcomeViewModel>
    {
        #region Properties

        [Outlet] private CiButton CreateDemoAccountButton { get; set; }

        [Outlet] private CiButton CreateLiveAccountButton { get; set; }

        [Outlet] private UICollectionView CollectionView { get; set; }

        [Outlet] private CiLabel CTALabel { get; set; }

        [Outlet] private CiButton DisclaimerButton { get; set; }

        [Outlet] private NSLayoutConstraint HaveAccountLabelToSafeAreaConstraint { get; set; }

        [Outlet] private CiLabel LogInButton { get; set; }

        [Outlet] private ClickablePageControl PageControl { get; set; }

        #endregion

        #region View Events

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            Bind();
        }

        public override void ViewWillAppear(bool animated)
        {
            try
            {
                // The flag is checked before base.ViewWillAppear, so the bar is already hidden
                // when the base appearance work runs; ViewDidDisappear shows it again under the
                // same flag.
                if (ViewModel.IsShowCaseBookingInProgress)
                {
                    NavigationController.NavigationBar.Hidden = true;
                }

                base.ViewWillAppear(animated);

                // Only non-animated appearances reposition the carousel. For example,
                // CurrentCarouselItemIndex 2 gives index path section 0, item 2, which is scrolled
                // to the left edge without animation.
                if (!animated)
                {
                    // Scroll to proper row
                    CollectionView.ScrollToItem(NSIndexPath.Create(new nint[] {0, ViewModel.CurrentCarouselItemIndex}),
                                                UICollectionViewScrollPosition.Left, false);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandlerHelper.HandleException("WelcomeViewController => ViewWillAppear", ex);
            }
        }

        public override void ViewDidDisappear(bool animated)
        {
            try
            {
                if (ViewModel.IsShowCaseBookingInProgress)
                {
                    NavigationController.NavigationBar.Hidden = false;
                }

                base.ViewDidDisappear(animated);
            }
            catch (Exception ex)
            {
                ExceptionHandlerHelper.HandleException("WelcomeViewController => ViewDidDisappear", ex);
            }
        }

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// e is the target page index and becomes index path section 0, item e, so a page of 3
        /// scrolls item 3 to the left edge with animation.
        /// </summary>
        private void PageControlOnPageChanged(object sender, int e)
        {
            // Required for smooth swiping animation
            CollectionView.ScrollToItem(NSIndexPath.Create(new nint[] {0, e}), UICollectionViewScrollPosition.Left,
                                        true);
        }

        /// <summary>
        /// Reads PageControl.CurrentPage because ValueChanged carries only plain EventArgs.
        /// </summary>
        private void PageControlOnValueChanged(object sender, EventArgs e)
        {
            // Required in case use clicks on page control indicators
            CollectionView.ScrollToItem(NSIndexPath.Create(new nint[] {0, PageControl.CurrentPage}),
                                        UICollectionViewScrollPosition.Left, true);
        }

        /// <summary>
        /// Only a CarouselCollectionViewSource sender is handled, and its SelectedItemIndex is
        /// scrolled to the left edge with animation; any other sender is ignored.
        /// </summary>
        private void CarouselCollectionViewSourceOnSelectedItemChanged(object sender, EventArgs e)
        {
            if (sender is CarouselCollectionViewSource source)
            {
                CollectionView.ScrollToItem(NSIndexPath.Create(new nint[] {0, source.SelectedItemIndex}),
                                            UICollectionViewScrollPosition.Left, true);
            }
        }

        private void StyleViews()
        {
        }

        private void Bind()
        {
            PageControl.PageChanged += PageControlOnPageChanged;
            PageControl.ValueChanged += PageControlOnValueChanged;

            // The cell type is registered before the source is set and ReloadData runs, since a
            // collection view can dequeue only registered cells.
            CollectionView.RegisterCell<WelcomeScreenFeatureCell>();
            // The source receives the carousel items and the view's frame size as it is at load
            // time. Its SelectedItemChanged event is subscribed straight after, through a cast
            // back to CarouselCollectionViewSource.
            CollectionView.Source =
                new CarouselCollectionViewSource(CollectionView, ViewModel.CarouselItems, this.View.Frame.Size);
            (CollectionView.Source as CarouselCollectionViewSource).SelectedItemChanged +=
                CarouselCollectionViewSourceOnSelectedItemChanged;

            CollectionView.ReloadData();
            // One page per carousel item; Count() enumerates CarouselItems again.
            PageControl.NumberOfPages = ViewModel.CarouselItems.Count();

            var set = this.CreateBindingSet<WelcomeViewController, WelcomeViewModel>();
            // Bindings without For use the control's default binding target. The demo button,
            // disclaimer button and CTA label all map IsDemoRegistrationEnabled through
            // BoolVisibilityValueConverter, so they show or hide together.
            set.Bind(CreateDemoAccountButton).For(v => v.BindTitle()).To(vm => vm.CreateDemoAccountButtonText);
            set.Bind(CreateDemoAccountButton).To(vm => vm.NavigateToCreateDemoAccountScreenCommand);
            set.Bind(CreateDemoAccountButton).For(v => v.Visibility).To(vm => vm.IsDemoRegistrationEnabled)
               .WithConversion(BoolVisibilityValueConverter.Default);
            set.Bind(CreateLiveAccountButton).For(v => v.BindTitle()).To(vm => vm.CreateLiveAccountButtonText);
            set.Bind(CreateLiveAccountButton).To(vm => vm.NavigateToCreateLiveAccountScreenCommand);
            // The login label carries two commands: Command opens the login screen and
            // BiometricCommand triggers fingerprint login.
            set.Bind(LogInButton).For(v => v.Command).To(vm => vm.NavigateToLoginScreenCommand);
            set.Bind(LogInButton).For(v => v.BiometricCommand).To(vm => vm.LogInWithFingerprintCommand);
            set.Bind(LogInButton).To(vm => vm.LoginButtonText);
            set.Bind(DisclaimerButton).To(vm => vm.DisclaimerText);
            set.Bind(DisclaimerButton).For(v => v.Command).To(vm => vm.NavigateToDisclaimerScreenCommand);
            set.Bind(DisclaimerButton).For(v => v.Visibility).To(vm => vm.IsDemoRegistrationEnabled)
               .WithConversion(BoolVisibilityValueConverter.Default);
            set.Bind(CTALabel).For(v => v.Visibility).To(vm => vm.IsDemoRegistrationEnabled)
               .WithConversion(BoolVisibilityValueConverter.Default);

            // The constraint's Constant follows IsDemoRegistrationEnabled through
            // BoolConstraintValueConverter, so the spacing changes together with the demo
            // controls' visibility.
            set.Bind(HaveAccountLabelToSafeAreaConstraint).For(v => v.Constant)
               .To(vm => vm.IsDemoRegistrationEnabled)
               .WithConversion(BoolConstraintValueConverter.Default);


            // None of the bindings take effect until Apply runs, so every binding must be declared
            // above it.
            set.Apply();
        }

        #endregion
    }
}
