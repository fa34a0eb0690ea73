/*
 * Lays out items as two side-by-side vertical columns, where each item gives one view to the left
 * column and one to the right, forming a row. Assigning ItemsSource asks ItemsProvider for each
 * item's pair of views, fills both columns and resets two flags. OnLayout uses those flags to run
 * at most one width correction and one height correction per assignment. When the columns together
 * are wider than this control, the lower-priority column is made to shrink, and on the next pass
 * views sharing a row are given the taller of their two heights. Each correction requests another
 * layout, so the adjustments finish over successive OnLayout calls.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary.Providers;
using MvvmCross.Binding.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static Android.Icu.Text.CaseMap;


namespace FenvaRex.Mobile.Droid.UILibrary
{
    [Register("fenvarex.mobile.droid.uilibrary.CiTwoColumnsStackView")]
    public class CiTwoColumnsStackView : FrameLayout
    {
        private IEnumerable _itemSource;
        private ConstraintLayout _container;
        private LinearLayout _firstColumn, _secondColumn;
        /// <summary>
        /// Which column keeps its natural width when space runs short: 0 means the first column, 1
        /// the second. The default of 1 makes the first column the one that shrinks.
        /// </summary>
        private int _indexOfColumnWithHigherPriority = 1;
        /// <summary>
        /// Reset whenever ItemsSource is assigned. OnLayout sets them once its width check and
        /// height equalization have run, so each correction happens only once per assignment.
        /// </summary>
        private bool _controlWidthIsVerified, _controlHeightIsVerified;

        public CiTwoColumnsStackView(Context context) : base(context) => Initialize(context);

        public CiTwoColumnsStackView(Context context, IAttributeSet attrs) : base(context, attrs) => Initialize(context);

        public CiTwoColumnsStackView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) => Initialize(context);

        public ICiTwoColumnsStackViewItemsProvider ItemsProvider { get; set; }

        public int IndexOfColumnWithHigherPriority
        {
            get => _indexOfColumnWithHigherPriority;
            set
            {
                // Only 0 and 1 name a column; any other value throws before the field changes.
                if (value < 0 || value > 1)
                {
                    throw new IndexOutOfRangeException();
                }

                _indexOfColumnWithHigherPriority = value;
            }
        }

        public IEnumerable ItemsSource
        {
            get => _itemSource;
            set
            {
                _itemSource = value;
                _controlWidthIsVerified = false;
                _controlHeightIsVerified = false;
                // For a non-empty source, ItemsProvider must already be set, because AddItems asks
                // it for the views of every item right away.
                AddItems();
            }
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);

            if (!_controlWidthIsVerified)
            {
                // Example: columns measured at 200 and 180 pixels in a 320-pixel-wide control give
                // 380 > 320, so the lower-priority column is made to shrink.
                var rowWidth = _firstColumn.MeasuredWidth + _secondColumn.MeasuredWidth;
                if (rowWidth > MeasuredWidth)
                {
                    AdaptControlToMaxWidth();
                    _controlWidthIsVerified = true;
                    // Returning here leaves the height flag false, so row heights are equalized on
                    // the layout pass that AdaptControlToMaxWidth requests, after the columns are
                    // re-measured at their new widths.
                    return;
                }
                else
                {
                    _controlWidthIsVerified = true;
                    // When the columns already fit, the height step is marked done as well, so row
                    // heights stay as measured.
                    _controlHeightIsVerified = true;
                }
            }

            if (!_controlHeightIsVerified)
            {
                SetSameHeightForViewsInOneRow();
                _controlHeightIsVerified = true;
            }
        }

        #region Helpers

        #region Initialization

        private void Initialize(Context context)
        {
            // The container wraps its content, so at first the control is only as wide as both
            // columns together; AdaptControlToMaxWidth later switches it to match the parent.
            _container = new ConstraintLayout(context)
            {
                Id = GenerateViewId(),
                LayoutParameters = new FrameLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent)
            };

            _firstColumn = CreateColumnLayout(context);
            // The generated id is replaced with fixed resource ids, which SetConstraints uses to
            // refer to each column.
            _firstColumn.Id = Resource.Id.first_column;
            _secondColumn = CreateColumnLayout(context);
            _secondColumn.Id = Resource.Id.second_column;

            _container.AddView(_firstColumn);
            _container.AddView(_secondColumn);

            // Runs after both columns are added, so the cloned constraint set covers them and
            // ApplyTo finds them in the container.
            SetConstraints();
            AddView(_container);
        }

        private void SetConstraints()
        {
            var constraintSet = new ConstraintSet();
            constraintSet.Clone(_container);

            // Linking first's end to second's start and second's start back to first's end chains
            // the two columns horizontally between the parent's edges. The top and bottom links
            // pin each column to the container vertically.
            constraintSet.Connect(_firstColumn.Id, (int)ConstraintAnchorSide.Start, ConstraintSet.ParentId, (int)ConstraintAnchorSide.Start);
            constraintSet.Connect(_firstColumn.Id, (int)ConstraintAnchorSide.Top, ConstraintSet.ParentId, (int)ConstraintAnchorSide.Top);
            constraintSet.Connect(_firstColumn.Id, (int)ConstraintAnchorSide.Bottom, ConstraintSet.ParentId, (int)ConstraintAnchorSide.Bottom);
            constraintSet.Connect(_firstColumn.Id, (int)ConstraintAnchorSide.End, _secondColumn.Id, (int)ConstraintAnchorSide.Start);

            constraintSet.Connect(_secondColumn.Id, (int)ConstraintAnchorSide.Start, _firstColumn.Id, (int)ConstraintAnchorSide.End);
            constraintSet.Connect(_secondColumn.Id, (int)ConstraintAnchorSide.End, ConstraintSet.ParentId, (int)ConstraintAnchorSide.End);
            constraintSet.Connect(_secondColumn.Id, (int)ConstraintAnchorSide.Top, ConstraintSet.ParentId, (int)ConstraintAnchorSide.Top);
            constraintSet.Connect(_secondColumn.Id, (int)ConstraintAnchorSide.Bottom, ConstraintSet.ParentId, (int)ConstraintAnchorSide.Bottom);

            constraintSet.ApplyTo(_container);
        }

        private static LinearLayout CreateColumnLayout(Context context)
        {
            return new LinearLayout(context)
            {
                Id = GenerateViewId(),
                Orientation = Orientation.Vertical,
                LayoutParameters = new ConstraintLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent)
            };
        }

        #endregion

        private void AddItems()
        {
            // Clearing both columns first keeps rows from a previous source from remaining.
            _firstColumn.RemoveAllViews();
            _secondColumn.RemoveAllViews();

            var count = ItemsSource.Count();
            for (int i = 0; i < count; i++)
            {
                var item = ItemsSource.ElementAt(i);
                // GetViews returns a pair. Its first view goes into the left column and its second
                // into the right at the same index, so row i is child i of each column.
                var columnViews = ItemsProvider.GetViews(item);
                var firstView = columnViews.firstView;
                var secondView = columnViews.secondView;
                _firstColumn.AddView(firstView);
                _secondColumn.AddView(secondView);
            }

            RequestLayout();
        }

        private void SetSameHeightForViewsInOneRow()
        {
            // AddItems gives both columns one child per item, so the second column's count is
            // valid for the first as well.
            for (int i = 0; i < _secondColumn.ChildCount; i++)
            {
                var currentChildTextView = _firstColumn.GetChildAt(i);
                var nextChildTextView = _secondColumn.GetChildAt(i);

                // Example: a row with a 40-pixel first view and a 56-pixel second view gets the
                // first view set to 56; equal heights are left alone.
                if (currentChildTextView.MeasuredHeight > nextChildTextView.MeasuredHeight)
                {
                    nextChildTextView.UpdateHeight(currentChildTextView.MeasuredHeight);
                }
                else if (currentChildTextView.MeasuredHeight < nextChildTextView.MeasuredHeight)
                {
                    currentChildTextView.UpdateHeight(nextChildTextView.MeasuredHeight);
                }
            }
            // Requests the layout pass that applies the new heights.
            RequestLayout();
        }

        private void AdaptControlToMaxWidth()
        {
            // The column not named by IndexOfColumnWithHigherPriority is the one that gives up
            // space.
            var columnWithLowerPriority = _indexOfColumnWithHigherPriority == 0 ? _secondColumn : _firstColumn;
            // In a ConstraintLayout, a width of 0 sizes a view from its start and end constraints.
            // Once the container fills the parent, this column takes only the space the other
            // column leaves.
            columnWithLowerPriority.UpdateWidth(0);
            _container.UpdateWidth(FrameLayout.LayoutParams.MatchParent);
            RequestLayout();
        }

        #endregion
    }
}
