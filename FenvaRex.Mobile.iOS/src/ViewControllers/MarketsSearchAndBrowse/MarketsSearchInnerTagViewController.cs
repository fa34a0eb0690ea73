/*
 * Hosts a fixed-width pager inside ContainerForPager, above a tag collection view whose height is
 * reset on every layout pass. The height depends on two inputs: the flag set through HasMoreTags
 * and whether the view is wider than the split controller's master panel width. Both public
 * setters only store a value, so nothing is recomputed until the next ViewDidLayoutSubviews. The
 * generic arguments tie the pager to the inner tag view model and its popularity-type pages.
 */
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.ViewControllers.Base.Pager;
using FenvaRex.Mobile.iOS.Views;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.MarketsSearchAndBrowse
{
    [Register(nameof(MarketsSearchInnerTagViewController))]
    public class MarketsSearchInnerTagViewController : FixedWidthPagerControllerBase<MarketsSearchInnerTagViewModel, IMarketsPopularityTypeViewModel>
    {
        private IMarketsPopularityTypeViewModel _selectedViewModel;
        /// <summary>
        /// Read only by SetCollectionViewConstraintHeight and false until a caller sets
        /// HasMoreTags.
        /// </summary>
        private bool _hasMoreTags;

        [Outlet]
        private UIView ContainerForPager { get; set; }
        [Outlet]
        private UICollectionView TagsCollectionView { get; set; }
        [Outlet]
        private NSLayoutConstraint TagsCollectionViewConstraintHeight { get; set; }

        private UIBarButtonItem _searchButton;

        /// <summary>
        /// Write-only; setting it triggers no layout, so the new height appears only on the
        /// following layout pass.
        /// </summary>
        public bool HasMoreTags
        {
            set
            {
                _hasMoreTags = value;
            }
        }

        /// <summary>
        /// The base layout runs first, so the height below is chosen from the frame width as it
        /// stands after that pass.
        /// </summary>
        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();
            SetCollectionViewConstraintHeight();
        }

        public IMarketsPopularityTypeViewModel SelectedViewModel
        {
            set
            {
                _selectedViewModel = value;
            }
        }

        /// <summary>
        /// The base pager is given this outlet as the host for its content instead of the root
        /// view.
        /// </summary>
        protected override UIView HostViewForContent
        {
            get
            {
                return ContainerForPager;
            }
        }

        /// <summary>
        /// Opts in to the base class's navigation bar underline binding.
        /// </summary>
        protected override bool ShouldBindNavigationBarUnderline
        {
            get
            {
                return true;
            }
        }

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            BindBusyView();
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, MarketsSearchInnerTagViewModel> set)
        {
            base.Bind(set);
        }

        private void BindBusyView()
        {
        }

        private void SetCollectionViewConstraintHeight()
        {
            // The collection view is 120 points tall when there are more tags, otherwise 60.
            var heightTagCollectionView = Convert.ToInt32(_hasMoreTags ? 120 : 60);

            // Wide layouts trim 30 points. Above the master panel width the height becomes 90 with
            // more tags and 30 without; narrower views keep 120 or 60.
            TagsCollectionViewConstraintHeight.Constant = View.Frame.Width > IPadConstants.SplitControllerMasterPanelWidthInDetail
                ? heightTagCollectionView - 30
                : heightTagCollectionView;
        }

        private void ReleaseDesignerOutlets()
        {
        }
    }
}
