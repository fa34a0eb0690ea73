/*
 * Hosts a NewsView under the navigation bar that shows the view model's FeatureStory, and manages
 * the product tour controls for news screens. BeforeBinding creates the view and sizes it to the
 * space below the bar. Bind attaches the story and the tour bindings. The appearance hooks set the
 * article-visible state and the expanded flag and toggle the tour, and Dispose detaches and
 * releases the view. NewsViewController is the concrete form for the plain NewsViewModel.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.iOS.Controls.News;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.News
{
    using Core.Common;

    using Utilities;

    public class NewsViewController : NewsViewControllerBase<NewsViewModel>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NewsViewController()
        {
        }
    }

    /// <summary>
    /// Generic over any NewsViewModel subtype, so MetaTrader and plain news screens share this
    /// behaviour.
    /// </summary>
    public class NewsViewControllerBase<TViewModel> : DetailViewControllerBase<TViewModel>
        where TViewModel : NewsViewModel
    {
        private NewsView _newsView;
        private bool _isArticleVisible;

        /// <summary>
        /// Write-only; each assignment is forwarded to IsArticleVisibleTransitionContext.
        /// </summary>
        public bool IsArticleVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => IsArticleVisibleTransitionContext = value;
        }

        protected override bool ShouldRestorePreviousAnimationStateOnDisappear => false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);
            // The base runs first, then the visibility state is written, and the tour is disabled
            // last.
            IsArticleVisible = _isArticleVisible;
            this.DisableProductTour();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillAppear(bool animated)
        {
            // With no view model attached, the method returns before setting any state and without
            // calling base.ViewWillAppear.
            if (ViewModel == null)
            {
                return;
            }

            // Both flags are set before base.ViewWillAppear runs, and the tour is enabled only
            // after it.
            IsArticleVisible = true;

            ViewModel.IsExpanded = true;

            base.ViewWillAppear(animated);
            this.EnableProductTour();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Null-conditional because Dispose can run before BeforeBinding created the view;
            // clearing the field makes a second Dispose skip it.
            _newsView?.RemoveFromSuperview();
            _newsView?.Dispose();
            _newsView = null;
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            HideNavigationOnScroll = false;

            _newsView = new NewsView();

            // The frame is computed once here; the autoresizing mask lets it follow later size
            // changes of the parent view.
            _newsView.AutoresizingMask = UIViewAutoresizing.FlexibleWidth | UIViewAutoresizing.FlexibleHeight;
            // The news view starts at the bottom of the navigation bar, e.g. a bar at Y 20 with
            // height 44 in an 800-point view gives a frame at Y 64 that is 736 points tall.
            var nav = NavigationBarView.Frame;
            var frame = View.Frame;
            frame.Y = nav.Y + nav.Height;
            frame.Height -= nav.Y + nav.Height;
            _newsView.Frame = frame;
            _newsView.Resize(frame);
            View.AddSubview(_newsView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            // One-way, so each new FeatureStory replaces the news view's data context.
            set.Bind(_newsView).For(v => v.DataContext).To(vm => vm.FeatureStory).Mode(MvvmCross.Binding.MvxBindingMode.OneWay);

            set.Bind(ProductTourNameTextView).To(vm => vm.NavService.TourParameter[ParameterConstants.ScreenName])
               .Mode(MvvmCross.Binding.MvxBindingMode.OneTime)
               .WithFallback(StringConstants.NewsTitle);
            set.Bind(this.ProductTourScreenView()).To(vm => AppConstants.EnableProductTourOnAppStart)
               .Mode(MvvmCross.Binding.MvxBindingMode.OneTime);

            set.Bind(this.ProductTourActionButton()).For(v => v.BindDown()).To(vm => vm.ProductTourCommand).Mode(MvvmCross.Binding.MvxBindingMode.OneWay);

            set.Bind(this.ProductTourActionButton()).For(v => v.BindTouchUpInside()).To(vm => vm.DismissProductTourPopoverCommand);

            // Enabled is the inverse of IsNewsOnlyMode read once, while Hidden follows
            // IsNewsOnlyMode one-way, so in news-only mode the button is both disabled and hidden.
            set.Bind(this.ProductTourActionButton()).For(v => v.BindEnabled()).To(vm => vm.IsNewsOnlyMode).Mode(MvvmCross.Binding.MvxBindingMode.OneTime).WithConversion(new InvertedBoolConverter());


            set.Bind(this.ProductTourActionButton()).For(v => v.Hidden).To(vm => vm.IsNewsOnlyMode).Mode(MvvmCross.Binding.MvxBindingMode.OneWay);
        }
    }
}
