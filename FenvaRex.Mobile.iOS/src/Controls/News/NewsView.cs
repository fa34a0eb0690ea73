/*
 * Shows a news list and an article panel, loaded from a nib and bound to a NewsViewModel. Setting
 * IsArticleVisible swaps which of two top constraints is active, scrolls the table to its first
 * row, animates the layout and restyles, then asks the bound scroll-to-top interaction for a
 * request. FadeInBackgroundColor rebuilds a vertical gradient that keeps the alpha of the previous
 * gradient's last color, and every layout pass reapplies the gradients. Dispose releases the
 * outlets and detaches the scroll-to-top handler.
 */
using System;

using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Styles;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.News;

using Foundation;

using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.SourceSteps;
using MvvmCross.Binding.Bindings.Target.Construction;

using UIKit;
using FenvaRex.Mobile.iOS.Factories;
using System.Linq;
using FenvaRex.Mobile.Core.ViewModels.ViewObjects.News;
using FenvaRex.Mobile.iOS.GlobalCommands;

namespace FenvaRex.Mobile.iOS.Controls.News
{
    [Register(nameof(NewsView))]
    public partial class NewsView : CiViewBase
    {
        /// <summary>
        /// The last value given to IsArticleVisible; it starts false, so a first assignment of
        /// false changes nothing.
        /// </summary>
        private bool _isArticleVisible;
        /// <summary>
        /// Null until the first FadeInBackgroundColor change; the alpha of its last color carries
        /// over into the next gradient.
        /// </summary>
        private CoreAnimation.CAGradientLayer _gradient;
        private UIColor _fadeInBackgroundColor;
        /// <summary>
        /// The interaction whose Requested event currently drives OnScrollToTopRequested.
        /// </summary>
        private ICiInteraction<bool> _scrollToTopInteraction;

        #region Constructors
        public NewsView(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        public NewsView()
        {
            Initialize();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Unsubscribing from the old interaction before storing the new one means only one
        /// interaction at a time feeds this view, and assigning null detaches the handler entirely.
        /// </summary>
        public ICiInteraction<bool> ScrollToTopInteraction
        {
            set
            {
                if (_scrollToTopInteraction != null)
                {
                    _scrollToTopInteraction.Requested -= OnScrollToTopRequested;
                }

                _scrollToTopInteraction = value;

                if (_scrollToTopInteraction != null)
                {
                    _scrollToTopInteraction.Requested += OnScrollToTopRequested;
                }
            }
        }

        /// <summary>
        /// Only a changed color rebuilds the gradient, so repeated binding updates with the same
        /// color do no work.
        /// </summary>
        public UIColor FadeInBackgroundColor
        {
            set
            {
                if (_fadeInBackgroundColor != value)
                {
                    _fadeInBackgroundColor = value;
                    SetUpFadeInGradient(value);
                    SetGradientForScreen();
                }
            }
        }

        public bool IsArticleVisible
        {
            set
            {
                // Assigning the current value again returns at once, so the view neither
                // re-scrolls nor re-animates.
                if(_isArticleVisible != value)
                {
                    _isArticleVisible = value;
                    // true activates ArticleTopToBottom and deactivates ArticleTopToTop; false
                    // does the reverse.
                    var constraintActivate = _isArticleVisible ? ArticleTopToBottom : ArticleTopToTop;
                    var constraintDeactivate = _isArticleVisible ? ArticleTopToTop : ArticleTopToBottom;

                    constraintActivate.Active = true;
                    constraintDeactivate.Active = false;

                    // ScrollToRow needs an existing row, so it runs only when section 0 exists and
                    // has at least one row.
                    if (TableView.NumberOfSections() > 0 && TableView.NumberOfRowsInSection(0) > 0)
                    {
                        TableView.ScrollToRow(NSIndexPath.Create(0, 0), UITableViewScrollPosition.Top, false);
                    }

                    // The constraint swap is animated over ANIMATION_TIME, and styling is
                    // reapplied once the animation completes.
                    UIView.Animate(GlobalConstants.ANIMATION_TIME, () => { LayoutIfNeeded(); }, () =>
                    {
                        ApplyStyle();
                    });

                    // The request is sent only when ScrollToTopInteraction has been bound; with no
                    // interaction set it is skipped.
                    _scrollToTopInteraction?.Send(true);
                }
            }
        }
        #endregion

        #region Outlets
        [Outlet]
        private NSLayoutConstraint ArticleTopToBottom { get; set; }

        [Outlet]
        private NSLayoutConstraint ArticleTopToTop { get; set; }

        [Outlet]
        private ArticleView ArticleView { get; set; }

        [Outlet]
        private UIButton CallToActionButton { get; set; }

        [Outlet]
        private UILabel ClickForRestrictionsLabel { get; set; }

        [Outlet]
        private UIView FooterBackgroundView { get; set; }

        [Outlet]
        private UIView FooterView { get; set; }

        [Outlet]
        private UILabel NoItemsLabel { get; set; }

        [Outlet]
        private UILabel ProvidedByLabel { get; set; }

        [Outlet]
        private UIImageView ReutersLogoImageView { get; set; }

        [Outlet]
        private UITableView TableView { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Runs on every layout pass, so both the screen gradient and the call-to-action button's
        /// gradient are applied again after each size change.
        /// </summary>
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            SetGradientForScreen();
            CallToActionButton.ApplyGradient(AssetConstants.ThemeColors.CTA_BUTTON, true);
        }

        /// <summary>
        /// Pause and Resume both forward directly to the article view.
        /// </summary>
        public void Pause() => ArticleView.Pause();

        public void Resume() => ArticleView.Resume();

        public override void SetColors()
        {
            base.SetColors();

            BackgroundColor = ColorCalculator.Colors.APP_SECONDARY_BACKGROUND_COLOR;
            // The table takes the root view's background so the list does not stand out from it.
            TableView.BackgroundColor = BackgroundColor;
            ArticleView.BackgroundColor = ColorCalculator.Colors.APP_SECONDARY_BACKGROUND_COLOR;
            FooterView.BackgroundColor = ColorCalculator.Colors.APP_FOOTER_PRIMARY_BACKGROUND_COLOR;
        }

        /// <summary>
        /// The null-conditional calls let this run after ReleaseDesignerOutlets has cleared the
        /// outlets, and the final LayoutIfNeeded applies any pending layout at once.
        /// </summary>
        public override void ApplyStyle(bool animate = false)
        {
            base.ApplyStyle(animate);

            NoItemsLabel?.ApplyStyle(animate);
            ProvidedByLabel?.ApplyStyle(animate);
            ClickForRestrictionsLabel?.ApplyStyle(animate);
            CallToActionButton?.ApplyStyle(animate);
            ReutersLogoImageView?.ApplyStyle(animate);

            ArticleView?.ApplyStyle();

            LayoutIfNeeded();
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// The _isDisposed check stops a second release, and clearing ScrollToTopInteraction
        /// unsubscribes the handler so the interaction no longer refers to this view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_isDisposed) return;

            if (disposing)
            {
                ReleaseDesignerOutlets();

                ScrollToTopInteraction = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods
        private void Initialize()
        {
            // The nib content has to be added first, because the labels below are outlets that the
            // nib fills in.
            AddSubview(this.CreateFromNib());

            ClickForRestrictionsLabel.Text = Utilities.Converters.Languages.ResxLabels.News_Mobile_Banner_ClickForRestrictions;
            NoItemsLabel.Text = Utilities.Converters.Languages.ResxLabels.News_Mobile_Archive_UnableToFindNews;
            ProvidedByLabel.Text = Utilities.Converters.Languages.ResxLabels.News_Mobile_Archive_Provider;
        }

        private void SetUpFadeInGradient(UIColor value)
        {
            // On the first call _gradient is null, so alpha is 0 and the first color is the new
            // color made fully transparent; on later calls alpha comes from the previous
            // gradient's last color, for example 1 when that color was opaque.
            var alpha = _gradient?.Colors?.LastOrDefault()?.ToUIColor().CGColor.Alpha ?? 0f;

            _gradient = GetGradientLayerWithVerticalDirection(ColorCalculator.GetColorWithAlpha(value, alpha).CGColor,
                                                                       value.CGColor,
                                                                       (nfloat)Constants.UIViewsConstants.AlphaForOpaque);
            SetUpGradientApplicationAfterLayoutSubView();
        }

        /// <summary>
        /// Returns only when the sender is not a NewsView and the value is false. For example, a
        /// false request from another sender is ignored, while any true request scrolls to the top
        /// with animation.
        /// </summary>
        private void OnScrollToTopRequested(object sender, MvxValueEventArgs<bool> e)
        {
            if (!(sender is NewsView || e.Value))
            {
                return;
            }

            // The scroll is marshalled to the main thread, and the request value decides whether
            // it is animated.
            InvokeOnMainThread(() => TableView.SetContentOffset(new CoreGraphics.CGPoint(0, 0), e.Value));
        }

        private void AssignOneTimeValues()
        {
            AccessibilityElement.AccessibilityLabel = MoreScreen.NewsView;
        }

        private void Bind()
        {
            // Bindings in this set target NewsViewModel and stay inactive until Apply.
            var set = this.CreateBindingSet<NewsView, NewsViewModel>();

            set.Bind(ArticleView)
                .For(v => v.BindForViewType<Article>())
                .To(vm => vm.SelectedArticle);

            // The two article constraints are bound directly to complementary view-model flags,
            // separately from this view's IsArticleVisible setter.
            set.Bind(ArticleTopToBottom)
                .For(v => v.Active)
                .To(vm => vm.IsArticleVisibile);

            set.Bind(ArticleTopToTop)
                .For(v => v.Active)
                .To(vm => vm.IsArticleNotVisibile);

            set.Bind(ArticleView)
               .For(v => v.IsArticleVisible)
               .To(vm => vm.IsArticleVisibile);

            set.Bind(TableView)
                .For(IosBindingsNames.ItemsSource)
                .To(vm => vm.NewsItems);

            set.Bind(CallToActionButton)
                .For(IosBindingsNames.Title)
                .To(vm => vm.CallToActionButtonTitle);

            // The converter turns the view model's color builder into a color, which passes
            // through the FadeInBackgroundColor setter and so rebuilds the gradient.
            set.Bind(this)
                .For(nameof(FadeInBackgroundColor))
                .WithConversion(DynamicBackgroundColorValueConverter.Instance)
                .To(vm => vm.DynamicBackgroundColorBuilder);

            // Binding this property attaches OnScrollToTopRequested to the view model's
            // interaction.
            set.Bind(this)
                .For(nameof(ScrollToTopInteraction))
                .To(vm => vm.ScrollToTopInteraction);

            set.Bind(CallToActionButton)
                .For(IosBindingsNames.Visibility)
                .To(vm => vm.CallToActionButton)
                .WithConversion<VisibilityConverter>();

            set.Apply();
        }

        #region Release Outlets
        /// <summary>
        /// Disposes each outlet and sets it to null, so calling this again skips outlets already
        /// released.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (TableView != null)
            {
                TableView.Dispose();
                TableView = null;
            }

            if (CallToActionButton != null)
            {
                CallToActionButton.Dispose();
                CallToActionButton = null;
            }

            if (FooterView != null)
            {
                FooterView.Dispose();
                FooterView = null;
            }

            if (FooterBackgroundView != null)
            {
                FooterBackgroundView.Dispose();
                FooterBackgroundView = null;
            }

            if (ProvidedByLabel != null)
            {
                ProvidedByLabel.Dispose();
                ProvidedByLabel = null;
            }

            if (ReutersLogoImageView != null)
            {
                ReutersLogoImageView.Dispose();
                ReutersLogoImageView = null;
            }

            if (NoItemsLabel != null)
            {
                NoItemsLabel.Dispose();
                NoItemsLabel = null;
            }

            if (ArticleTopToBottom != null)
            {
                ArticleTopToBottom.Dispose();
                ArticleTopToBottom = null;
            }

            if (ArticleTopToTop != null)
            {
                ArticleTopToTop.Dispose();
                ArticleTopToTop = null;
            }

            if (ArticleView != null)
            {
                ArticleView.Dispose();
                ArticleView = null;
            }

            if (ClickForRestrictionsLabel != null)
            {
                ClickForRestrictionsLabel.Dispose();
                ClickForRestrictionsLabel = null;
            }
        }
        #endregion
        #endregion
    }
}
