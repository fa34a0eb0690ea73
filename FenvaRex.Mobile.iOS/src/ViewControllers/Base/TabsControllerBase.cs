/*
 * Builds a tabbed screen inside the subclass's HostViewForContent: a horizontally scrolling
 * collection view as the top bar, a rounded selector strip drawn inside it, a thin view under the
 * bar, and the subclass's MainContent filling the rest down to the safe area. BeforeBinding
 * creates these views and then calls AddConstraints, so HostViewForContent and MainContent must be
 * ready before it runs. Bind fills the top bar from the view model's Source once. A "no items"
 * label overlays MainContent and is shown through IsNoItemsInfoVisible. An interaction assigned to
 * ChangeTabPositionInteraction scrolls the top bar to a requested tab on the main thread.
 */
using System;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Logging;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.iOS.Common;
using FenvaRex.Mobile.iOS.Exceptions;
using FenvaRex.Mobile.iOS.UI.Extensions;
using FenvaRex.Mobile.iOS.Views.CollectionViewLayouts;
using FenvaRex.Mobile.iOS.Views.Renderers.CollectionViewCellRenderers;
using FenvaRex.Mobile.Libs.Miscellaneous.Logging;
using FenvaRex.Mobile.Libs.Miscellaneous.Themes;
using FenvaRex.Mobile.Shared.Abstractions.Localization;
using FenvaRex.Mobile.Shared.Abstractions.Logging;
using CoreGraphics;
using Foundation;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.IoC;
using UIKit;
using SOLRIRO.ModularisationBucket.Services;

namespace FenvaRex.Mobile.iOS.ViewControllers.Base
{
    public abstract class TabsControllerBase<TViewModel> : ViewControllerBase<TViewModel> where TViewModel : ViewModelBase
    {
        /// <summary>
        /// The height of the top bar.
        /// </summary>
        private const float TopBarHeight = 44;

        /// <summary>
        /// The height of the bar containing the TopBarCollectionViewCells.
        /// </summary>
        protected const int TopBarItemsHeight = 40;

        /// <summary>
        /// The height of the gradient view sitting under the top bar.
        /// </summary>
        private const float GradientHeight = 1;

        /// <summary>
        /// The height of the bottom part of the top bar.
        /// </summary>
        private const float SelectorHeight = 4;
        
        /// <summary>
        /// The width of the bottom part of the top bar.
        /// </summary>
        private const float SelectorWidth = 60;
        
        /// <summary>
        /// The corner radius of the selector.
        /// </summary>
        private const float SelectorCornerRadius = 3;

        /// <summary>
        /// The bottom margin.
        /// </summary>
        private const float BottomMargin = 4;

        /// <summary>
        /// The constant for the content bottom constraint.
        /// </summary>
        protected const int ContentBottomConstraintConstant = 0;

        /// <summary>
        /// The collection view to act as the top bar to choose a controller.
        /// </summary>
        protected UICollectionView TopBarCollectionView;

        /// <summary>
        /// The view that will act as a selector of the TopBarCollectionView.
        /// </summary>
        protected UIView SelectorView;

        /// <summary>
        /// A `no items` label that sits on top of the `MainContent`.
        /// </summary>
        private UILabel _noItemsToDisplayLabel;

        /// <summary>
        /// The gradient view that sits under the top bar.
        /// </summary>
        private UIView _gradientView;

        /// <summary>
        /// Kept so that the setter can unsubscribe from the previous interaction before taking a
        /// new one.
        /// </summary>
        private ICiInteraction<int> _changeTabPositionInteraction;

        /// <summary>
        /// Write-only; only toggles the label's Hidden flag, so the label must exist, which it does
        /// once BeforeBinding has run.
        /// </summary>
        public bool IsNoItemsInfoVisible
        {
            set
            {
                _noItemsToDisplayLabel.Hidden = !value;
            }
        }

        /// <summary>
        /// Swapping unsubscribes the old handler before subscribing the new one, so reassigning the
        /// same instance never doubles the handler. Null just detaches, and Enable is called on
        /// every non-null assignment.
        /// </summary>
        public ICiInteraction<int> ChangeTabPositionInteraction
        {
            set
            {
                if (_changeTabPositionInteraction != null)
                {
                    _changeTabPositionInteraction.Requested -= OnChangeTabPositionInteraction;
                }

                _changeTabPositionInteraction = value;
                if (_changeTabPositionInteraction != null)
                {
                    _changeTabPositionInteraction.Requested += OnChangeTabPositionInteraction;
                    _changeTabPositionInteraction.Enable();
                }
            }
        }

        /// <summary>
        /// Must be non-null and in the view hierarchy by BeforeBinding, because the top bar,
        /// gradient view and MainContent are all pinned to it.
        /// </summary>
        protected abstract UIView HostViewForContent { get; }

        protected TabsControllerBase() : base()
        {
        }

        protected TabsControllerBase(string nibName) : base(nibName)
        {
        }

        /// <summary>
        /// Must already share a view hierarchy with View and HostViewForContent when BeforeBinding
        /// runs, since both the label and AddConstraints constrain against it.
        /// </summary>
        protected abstract UIView MainContent { get; }

        protected abstract UICollectionViewFlowLayout TopBarCollectionViewLayout { get; }

        protected abstract NSString TopBarCollectionViewCellKey { get; }

        /// <summary>
        /// Section 0 is the only section used. The fast deceleration rate applies to later flicks
        /// of the top bar, not to this selection.
        /// </summary>
        public void MoveToTabAtIndex(int index, bool animate)
        {
            TopBarCollectionView.SelectItem(NSIndexPath.FromItemSection(index, 0), animate, UICollectionViewScrollPosition.CenteredHorizontally);
            TopBarCollectionView.DecelerationRate = UIScrollView.DecelerationRateFast;
        }

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            // Starts with an empty frame because the constraints below give it its size.
            TopBarCollectionView = new UICollectionView(CGRect.Empty, TopBarCollectionViewLayout)
            {
                ShowsHorizontalScrollIndicator = false,
            };
            HostViewForContent.AddSubview(TopBarCollectionView);
            TopBarCollectionView.TranslatesAutoresizingMaskIntoConstraints = false;
            TopBarCollectionView.BackgroundColor = MvxIoCProvider.Instance.Resolve<IColorThemeService>().Colours.BackSecondaryColour;

            TopBarCollectionView.TopAnchor.ConstraintEqualTo(HostViewForContent.TopAnchor).Active = true;
            TopBarCollectionView.LeadingAnchor.ConstraintEqualTo(HostViewForContent.LeadingAnchor).Active = true;
            TopBarCollectionView.TrailingAnchor.ConstraintEqualTo(HostViewForContent.TrailingAnchor).Active = true;
            TopBarCollectionView.HeightAnchor.ConstraintEqualTo(TopBarHeight).Active = true;

            // Sits at y = 44 - 4 - 4 = 36, filling 36 to 40 and leaving a 4-point margin under it.
            // X starts at 0 until a subclass moves it.
            SelectorView = new UIView(new CGRect(0, TopBarHeight - BottomMargin - SelectorHeight, SelectorWidth, SelectorHeight));
            SelectorView.BackgroundColor = MvxIoCProvider.Instance.Resolve<IColorThemeService>().Colours.TangerineColour;
            SelectorView.Layer.CornerRadius = SelectorCornerRadius;

            // As a subview of the collection view, the selector's frame is in content coordinates,
            // so it scrolls along with the cells.
            TopBarCollectionView.AddSubview(SelectorView);           

            _gradientView = new UIView();
            HostViewForContent.AddSubview(_gradientView);

            _noItemsToDisplayLabel = new UILabel()
            {
                Text = Localise("Trading_NoItemsToDisplay"),
                TextAlignment = UITextAlignment.Center,
                TextColor = MvxIoCProvider.Instance.Resolve<IColorThemeService>().Colours.TextColour,
                Font = MvxIoCProvider.Instance.Resolve<ICiFontService>().SemiBold16,
                Hidden = true,
            };
            // Added to View after the other views, so it draws above MainContent. Matching its
            // centre Y, sides and height makes it cover MainContent exactly.
            View.AddSubview(_noItemsToDisplayLabel);
            _noItemsToDisplayLabel.TranslatesAutoresizingMaskIntoConstraints = false;
            _noItemsToDisplayLabel.CenterYAnchor.ConstraintEqualTo(MainContent.CenterYAnchor).Active = true;
            _noItemsToDisplayLabel.LeadingAnchor.ConstraintEqualTo(MainContent.LeadingAnchor).Active = true;
            _noItemsToDisplayLabel.TrailingAnchor.ConstraintEqualTo(MainContent.TrailingAnchor).Active = true;
            _noItemsToDisplayLabel.HeightAnchor.ConstraintEqualTo(MainContent.HeightAnchor).Active = true;

            // Runs last because it needs the top bar, gradient view and MainContent to exist.
            AddConstraints();
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            base.Bind(set);
            // Uses the string path "Source" because TViewModel here is only a ViewModelBase. The
            // value is read once.
            set.Bind(TopBarCollectionView).For(v => v.BindItemsSource()).To("Source").OneTime();
        }

        private void OnChangeTabPositionInteraction(object sender, MvxValueEventArgs<int> e)
        {
            // The request may arrive off the main thread, and UIKit calls must run on it. Any
            // exception from the scroll is logged rather than propagated.
            InvokeOnMainThread(() =>
            {
                try
                {
                    TopBarCollectionView.ScrollToItem(indexPath: NSIndexPath.FromItemSection(e.Value, 0), scrollPosition: UICollectionViewScrollPosition.CenteredHorizontally, animated: true);
                }
                catch (Exception ex)
                {
                    var logger = Mvx.IoCProvider.Resolve<ILogger>();
                    logger.LogError(ex);
                }
            });
        }

        /// <summary>
        /// Chains the top bar bottom to the 1-point gradient view and then to the top of
        /// MainContent, so MainContent starts 45 points below the host's top.
        /// </summary>
        private void AddConstraints()
        {
            _gradientView.TranslatesAutoresizingMaskIntoConstraints = false;
            _gradientView.TopAnchor.ConstraintEqualTo(TopBarCollectionView.BottomAnchor).Active = true;
            _gradientView.LeadingAnchor.ConstraintEqualTo(HostViewForContent.LeadingAnchor).Active = true;
            _gradientView.TrailingAnchor.ConstraintEqualTo(HostViewForContent.TrailingAnchor).Active = true;
            _gradientView.HeightAnchor.ConstraintEqualTo(GradientHeight).Active = true;

            MainContent.TranslatesAutoresizingMaskIntoConstraints = false;
            MainContent.TopAnchor.ConstraintEqualTo(_gradientView.BottomAnchor).Active = true;
            MainContent.LeadingAnchor.ConstraintEqualTo(HostViewForContent.LeadingAnchor).Active = true;
            MainContent.TrailingAnchor.ConstraintEqualTo(HostViewForContent.TrailingAnchor).Active = true;
            // The constant is negated, so a positive value lifts MainContent's bottom above the
            // safe area; with 0 it sits flush.
            MainContent.BottomAnchor.ConstraintEqualTo(HostViewForContent.SafeAreaLayoutGuide.BottomAnchor, -ContentBottomConstraintConstant).Active = true;
        }
    }
}
