/*
 * A nib-loaded search cell that shows a collection of tags under a "most popular" label, with an
 * arrow and button for expanding the list. The cell watches the collection view's contentSize
 * through key-value observing. The first non-zero height fixes the collection's height constraint
 * and marks the collection as loaded. After that, expand and collapse changes animate the arrow.
 * When the cell leaves its superview, the observer is removed first and then every outlet is
 * disposed.
 */
using FenvaRex.Mobile.Application.BusinessLogic.Helpers;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Markets.SearchMarkets
{
    [Register("TagsCollectionTableViewCell")]
    public class TagsCollectionTableViewCell : MvxTableViewCell
    {
        // Constants
        private const int ExpandedArrowRotation = 180;
        private const int DefaultArrowRotation = 0;

        // Fields
        public static readonly NSString Key = new NSString("TagsCollectionTableViewCell");
        public static readonly UINib Nib = UINib.FromName("TagsCollectionTableViewCell", NSBundle.MainBundle);
        /// <summary>
        /// Gates the button's selected state, so a non-expandable cell never shows as selected.
        /// </summary>
        private bool _tagsExpandable;
        /// <summary>
        /// Set once, on the first non-zero content height, and never reset; it also gates arrow
        /// animation.
        /// </summary>
        private bool _hasCollectionViewLoaded;
        private UITableView _tableView;

        // Constructor
        protected TagsCollectionTableViewCell(IntPtr handle)
            : base(handle)
        {
        }

        // Properties
        public bool TagsExpandable
        {
            set
            {
                _tagsExpandable = value;
                ArrowView.Hidden = !_tagsExpandable;
            }
        }

        public bool TagsExpanded
        {
            set
            {
                AnimateArrow(value);
                // Selected only when the cell is both expandable and expanded.
                ExpandButton.IsSelected = _tagsExpandable && value;
            }
        }

        public UITableView TableView
        {
            set
            {
                _tableView = value;
            }
        }

        [Outlet]
        UIView ArrowView { get; set; }

        [Outlet]
        NSLayoutConstraint ArrowViewTopConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint ConstraintArrowViewHeight { get; set; }

        [Outlet]
        NSLayoutConstraint ConstraintTagsCollectionHeight { get; set; }

        [Outlet]
        UIView ContainerView { get; set; }

        [Outlet]
        CiButton ExpandButton { get; set; }

        [Outlet]
        UIView LineView { get; set; }

        [Outlet]
        CiLabel MostPopularLabel { get; set; }

        [Outlet]
        UICollectionView TagsCollectionView { get; set; }

        // Methods
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            MostPopularLabel.StylePreference = CiLabelStylePreference.SearchTableViewCell_MostPopular;
        }

        public override void WillMoveToSuperview(UIView newsuper)
        {
            base.WillMoveToSuperview(newsuper);

            // A null new superview means the cell is being removed, so observers and outlets are
            // torn down here.
            if (newsuper == null)
            {
                // NOTE: Removing observers has to be called BEFORE calling released objects outlets, that instantly removes all possible references
                if (TagsCollectionView != null)
                {
                    TagsCollectionView.RemoveObserver(this, "contentSize");
                }
                ReleaseDesignerOutlets();
            }
        }

        public override void RemoveFromSuperview()
        {
            base.RemoveFromSuperview();

            // After an earlier release TagsCollectionView is null, so a second teardown skips
            // RemoveObserver instead of removing the observer twice.
            if (TagsCollectionView != null)
            {
                TagsCollectionView.RemoveObserver(this, "contentSize");
            }

            ReleaseDesignerOutlets();
        }

        /// <summary>
        /// Reloading the collection can change its contentSize, which reaches ObserveValue and may
        /// set the height.
        /// </summary>
        public void WillDisplay()
        {
            TagsCollectionView.ReloadData();
        }

        public override void ObserveValue(NSString keyPath, NSObject ofObject, NSDictionary change, IntPtr context)
        {
            base.ObserveValue(keyPath, ofObject, change, context);

            // The null-conditional guards a null key path; any other key path is ignored.
            if (keyPath?.ToString() == "contentSize")
            {
                // Reads the collection's current ContentSize rather than the change dictionary.
                SetConstraintHeight(TagsCollectionView.ContentSize);
            }
        }

        private void SetConstraintHeight(CoreGraphics.CGSize contentSize)
        {
            // Only the first positive height is applied. A report of 0 is ignored, a later 88 sets
            // the constant to 88, and a following 120 leaves it at 88.
            if (!_hasCollectionViewLoaded && contentSize.Height > 0)
            {
                _hasCollectionViewLoaded = true;

                ConstraintTagsCollectionHeight.Constant = contentSize.Height;
            }
        }

        private void AnimateArrow(bool tagsExpanded)
        {
            // Before the collection has loaded or while the container is off-window, no rotation
            // is applied at all.
            if (_hasCollectionViewLoaded && ContainerView.Window != null)
            {
                UIView.Animate(
                    0.1f,
                    () => {
                        // Needed to break a constraint loop while animating
                        ContainerView.LayoutIfNeeded();
                        // Degrees become radians: 180 gives π, a half turn pointing the arrow the
                        // other way, and 0 gives no rotation.
                        ArrowView.Transform = CoreGraphics.CGAffineTransform.MakeRotation(
                            (nfloat)(Math.PI * (tagsExpanded ? ExpandedArrowRotation : DefaultArrowRotation) / 180));
                    });
            }
        }

        /// <summary>
        /// Every outlet is disposed and cleared behind a null check, so calls from both teardown
        /// paths do nothing after the first.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (ArrowView != null)
            {
                ArrowView.Dispose();
                ArrowView = null;
            }

            if (ArrowViewTopConstraint != null)
            {
                ArrowViewTopConstraint.Dispose();
                ArrowViewTopConstraint = null;
            }

            if (ConstraintArrowViewHeight != null)
            {
                ConstraintArrowViewHeight.Dispose();
                ConstraintArrowViewHeight = null;
            }

            if (ConstraintTagsCollectionHeight != null)
            {
                ConstraintTagsCollectionHeight.Dispose();
                ConstraintTagsCollectionHeight = null;
            }

            if (ContainerView != null)
            {
                ContainerView.Dispose();
                ContainerView = null;
            }

            if (ExpandButton != null)
            {
                ExpandButton.Dispose();
                ExpandButton = null;
            }

            if (LineView != null)
            {
                LineView.Dispose();
                LineView = null;
            }

            if (MostPopularLabel != null)
            {
                MostPopularLabel.Dispose();
                MostPopularLabel = null;
            }

            if (TagsCollectionView != null)
            {
                TagsCollectionView.Dispose();
                TagsCollectionView = null;
            }
        }
    }
}
