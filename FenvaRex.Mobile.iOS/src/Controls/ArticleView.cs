/*
 * Shows one feed article in a view loaded from a XIB. It binds the header, the story and the
 * formatted publish date from a FeedArticle binding context, and sends taps on the close area to
 * an async command. XibLoad runs from the bounds constructor or from AwakeFromNib; it fills the
 * outlets, styles them, attaches the tap recognizer and then binds. XibLoad and WillMoveToWindow
 * share _closeGestureRecognizer. Leaving a window removes and disposes it, joining one recreates
 * it, and the null check stops duplicates. FooterViewHeight needs the outlets loaded before it is
 * set.
 */
using System;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Services.Navigation;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Feed;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Visibility;
using Foundation;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Plugin.Color.Platforms.Ios;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("ArticleView")]
    public partial class ArticleView : MvxView
    {
        /// <summary>
        /// Kept so the same recognizer can later be removed and disposed; null means no recognizer
        /// is attached.
        /// </summary>
        private UITapGestureRecognizer _closeGestureRecognizer;

        public static readonly UINib Nib;
        public static readonly NSString Key = new NSString("ArticleView");
        /// <summary>
        /// Stays null until CloseCommand is assigned, and the setter never lets it go back to null.
        /// </summary>
        private IMvxAsyncCommand _closeCommand = default;
        [Outlet]
        UIActivityIndicatorView ActivityIndicator { get; set; }
        [Outlet]
        UIView CloseImageContainer { get; set; }
        [Outlet]
        UIImageView CloseImageView { get; set; }
        [Outlet]
        UIView Container { get; set; }
        [Outlet]
        NSLayoutConstraint FooterViewHeightConstraint { get; set; }
        [Outlet]
        UIView HeaderContainer { get; set; }
        [Outlet]
        UILabel HeaderValue { get; set; }
        [Outlet]
        UILabel PublishDateValue { get; set; }
        [Outlet]
        UIScrollView ScrollView { get; set; }
        [Outlet]
        UIView StoryContainer { get; set; }
        [Outlet]
        UILabel StoryValue { get; set; }

        /// <summary>
        /// The code-created path loads the XIB at once; the handle constructor leaves loading to
        /// AwakeFromNib.
        /// </summary>
        public ArticleView(System.Drawing.RectangleF bounds): base (bounds)
        {
            XibLoad();
        }

        public ArticleView(IntPtr handle) : base(handle)
        {
        }
        
        /// <summary>
        /// Write-only; the tap closures call Execute() on it with no parameter.
        /// </summary>
        public IMvxAsyncCommand CloseCommand
        {
            set => _closeCommand = value ?? throw new ArgumentNullException(nameof(value));
        }

        /// <summary>
        /// Writes straight into the outlet constraint, so the XIB must be loaded first; before that
        /// the outlet is null and the setter throws.
        /// </summary>
        public nfloat FooterViewHeight
        {
            set => FooterViewHeightConstraint.Constant = value;
        }
      
        public override void WillMoveToWindow(UIWindow window)
        {
            base.WillMoveToWindow(window);
            
            // Cleanup runs only when leaving a window; the recognizer is recreated when the view
            // moves to a window again.
            if (window != null)
            {
                // CloseImageContainer is null before loading or after ReleaseDesignerOutlets, and
                // then no recognizer is created.
                if (_closeGestureRecognizer == null && CloseImageContainer != null)
                {
                    _closeGestureRecognizer = new UITapGestureRecognizer(() => _closeCommand.Execute());
                    CloseImageContainer.AddGestureRecognizer(_closeGestureRecognizer);
                }
                // Returns early so the removal below runs only when the view is leaving its
                // window.
                return;
            }

            if (_closeGestureRecognizer == null)
            {
                return;
            }
            
            CloseImageContainer?.RemoveGestureRecognizer(_closeGestureRecognizer);
            // Disposed after removal so the tap closure, which captures this view, is released
            // with it.
            _closeGestureRecognizer.Dispose();
            _closeGestureRecognizer = null;
        }
        
        private void Bind()
        {
            // Every binding below uses this view's binding context as a FeedArticle and takes
            // effect together when Apply runs at the end.
            var set = this.CreateBindingSet<ArticleView, FeedArticle>();
            
            set.Bind(HeaderValue).To(vm => vm.Header);
            set.Bind(StoryValue).To(vm => vm.Story);
            // The conversion parameter carries the date format used to turn the string date into
            // display text.
            set.Bind(PublishDateValue).To(vm => vm.PublishDate)
                .WithConversion(new ConvertersLibrary.StringToDateTimeConverter(), GetFeedArticleViewDateTimeFormat());
            
            // The root view's accessibility id is the raw article id, while child ids pass through
            // the suffix converter.
            set.Bind(this).For(v => v.AccessibilityIdentifier).To(vm => vm.Id);
            // Accessibility ids for the child views are derived from bound values through the same
            // suffix converter.
            set.Bind(HeaderValue).For(v => v.AccessibilityIdentifier).To(vm => vm.Header).WithConversion(new StringArticleIdSuffix());
            set.Bind(StoryValue).For(v => v.AccessibilityIdentifier).To(vm => vm.Story).WithConversion(new StringArticleIdSuffix());
            set.Bind(ActivityIndicator).For(v => v.AccessibilityIdentifier).To(vm => vm.Id).WithConversion(new StringArticleIdSuffix());
            set.Bind(CloseImageContainer).For(v => v.AccessibilityIdentifier).To(vm => vm.Id).WithConversion(new StringArticleIdSuffix());

            set.Apply();
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            XibLoad();
        }

        /// <summary>
        /// Outlets are only set after Instantiate with this as owner, so every outlet access below
        /// must come after it.
        /// </summary>
        private void XibLoad()
        {
            // Passing this as owner lets the XIB connections fill the outlets, and the first
            // top-level object becomes the content view.
            var view = UINib.FromName(Constants.View.ArticleView, NSBundle.MainBundle)
                .Instantiate(this, null)[0] as UIView;
            AddSubview(view);
            // Matching the current bounds, together with flexible dimensions, keeps the content
            // view filling this view after later resizes.
            view.Frame = Bounds;
            view.AutoresizingMask = UIViewAutoresizing.FlexibleDimensions;
            
            // Styling runs once at load, straight on the outlets, so it depends on the
            // instantiation above having filled them.
            ScrollView.BackgroundColor = ColorConstants.Content.BackgroundPrimary.ToNativeColor();
            
            CloseImageView.Image = FenvaRex.Mobile.iOS.Constants.Images.Generic.Close.ToUIImage();
            HeaderValue.TextColor = CiColors.color_chart_widget_title.ToNativeColor();
            StoryValue.TextColor = CiColors.color_chart_widget_label_primary.ToNativeColor();
            PublishDateValue.TextColor = CiColors.color_chart_widget_label_primary.ToNativeColor();
            
            ActivityIndicator.Color = ColorConstants.Chart.BorderPrimary.ToNativeColor();

            // Tapping before CloseCommand is set hits a null command, so set CloseCommand before
            // showing the view.
            _closeGestureRecognizer = new UITapGestureRecognizer(() => _closeCommand.Execute());
            CloseImageContainer.AddGestureRecognizer(_closeGestureRecognizer);
            
            // Bound last so the bindings target outlets that already exist.
            Bind();
        }

        /// <summary>
        /// Disposes each outlet and sets it to null, and the null-conditional calls make a second
        /// run harmless. Afterwards WillMoveToWindow adds no recognizer because CloseImageContainer
        /// is null.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            ActivityIndicator?.Dispose();
            ActivityIndicator = null;
            CloseImageContainer?.Dispose();
            CloseImageContainer = null;
            CloseImageView?.Dispose();
            CloseImageView = null;
            Container?.Dispose();
            Container = null;
            FooterViewHeightConstraint?.Dispose();
            FooterViewHeightConstraint = null;
            HeaderContainer?.Dispose();
            HeaderContainer = null;
            HeaderValue?.Dispose();
            HeaderValue = null;
            PublishDateValue?.Dispose();
            PublishDateValue = null;
            ScrollView?.Dispose();
            ScrollView = null;
            StoryContainer?.Dispose();
            StoryContainer = null;
            StoryValue?.Dispose();
            StoryValue = null;
        }
    }
}
