/*
 * Backs a nib-loaded table cell holding the button that expands or collapses netted positions. The
 * nib is loaded once into the static Nib, the outlets are filled through write-only setters, and
 * AwakeFromNib wires the button so each tap flips its Selected state. The cell also changes its
 * stacking order within a parent UITableView as it moves to or is removed from a superview, and
 * ReleaseDesignerOutlets disposes and clears the outlets.
 */
using System;
using MvvmCross.Platforms.Ios.Binding.Views;
using Foundation;
using UIKit;
using FenvaRex.Mobile.iOS.UILibrary;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Positions.Position
{
	/// <summary>
	/// Represents table view cell which contains expand/collapse button for netted positions
	/// </summary>
	[Register("PositionsNetCollapsingTableViewCell")]
    public class PositionsNetCollapsingTableViewCell : MvxTableViewCell
    {
        #region Constants

        public static readonly NSString Key = new NSString("PositionsNetCollapsingTableViewCell");

        public static readonly UINib Nib;

        #endregion


        #region Declare Outlet(s) and View(s)

        private CiButton _collapseButton;
        private UIView _topSeparatorView;
        private UIView _bottomSeparatorView;
        private UIView _viewBackground;

        #endregion

        #region Initialization

        static PositionsNetCollapsingTableViewCell()
		{
			Nib = UINib.FromName("PositionsNetCollapsingTableViewCell", NSBundle.MainBundle);
		}


        /// <summary>
        /// Handle constructor the Xamarin runtime uses when it wraps a native instance, as when the
        /// cell is loaded from the nib.
        /// </summary>
        protected PositionsNetCollapsingTableViewCell(IntPtr handle)
            : base(handle)
        {
		}

        #endregion


        #region Overriden properties and methods
        /// <summary>
        /// Sends the cell behind its siblings only when the current Superview is a UITableView; any
        /// other superview, or none, is skipped by the as-cast and the null-conditional call.
        /// </summary>
        public override void WillMoveToSuperview(UIView newsuper)
        {
            (Superview as UITableView)?.SendSubviewToBack(this);
		}


        /// <summary>
        /// Moves the cell in front of its siblings before the base removal, while Superview is
        /// still set.
        /// </summary>
        public override void RemoveFromSuperview()
        {
            (Superview as UITableView)?.BringSubviewToFront(this);
            base.RemoveFromSuperview();
        }


        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // If the outlet is not connected, no handler is attached, which is why the handler
            // itself can use _collapseButton without a null check.
            _collapseButton?.AddTarget(HandleCollapseButtonClicked, UIControlEvent.TouchUpInside);
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Only toggles the button's own Selected state: false becomes true on the first tap and
        /// false again on the second.
        /// </summary>
        private void HandleCollapseButtonClicked(object sender, EventArgs e) => _collapseButton.Selected = !_collapseButton.Selected;

        #endregion


        #region Release outlets

        /// <summary>
        /// Releases the designer outlets
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            // Disposes each non-null outlet and clears it through its setter, so a repeat call
            // does nothing.
            if (_collapseButton != null)
            {
                _collapseButton.Dispose();
                CollapseButton = null;
            }

            if (_topSeparatorView != null)
            {
                _topSeparatorView.Dispose();
                TopSeparatorView = null;
            }

            if (_bottomSeparatorView != null)
            {
                _bottomSeparatorView.Dispose();
                BottomSeparatorView = null;
            }

            if (_viewBackground != null)
            {
                _viewBackground.Dispose();
                ViewBackground = null;
            }
        }


        /// <summary>
        /// Expand/Collapse button
        /// </summary>
        [Outlet]
        private CiButton CollapseButton
        {
            set
            {
                _collapseButton = value;
            }
        }


        /// <summary>
        /// Top separator view
        /// </summary>
        [Outlet]
        private UIView TopSeparatorView
        {
            set
            {
                _topSeparatorView = value;
            }
        }


        /// <summary>
        /// Bottom separator view
        /// </summary>
        [Outlet]
        private UIView BottomSeparatorView
        {
            set
            {
                _bottomSeparatorView = value;
            }
        }


        /// <summary>
        /// Background view
        /// </summary>
        [Outlet]
        private UIView ViewBackground
        {
            set
            {
                _viewBackground = value;
            }
        }

        #endregion
    }
}
