/*
 * Adds swipe-to-reveal handling on top of the editable table source. Open swipe cells are closed
 * when the source enters edit state and when a cell is about to be displayed. When the table
 * itself scrolls while a swiped cell is recorded, that cell is closed with animation. Closing a
 * cell means flushing layout, showing its delete button and marking it closed.
 */
using FenvaRex.Mobile.iOS.ViewCells;
using Foundation;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.DataSources.TableSources.Base
{
    public abstract class SubscribedSwipableEditableTableViewSource : SubscribedEditableTableViewSource, Interfaces.ISwipeableSource
    {
        private bool isInEditState;
        private UITableViewCell cellWithSwipeInProgress;

        /// <summary>
        /// Declares a new property that hides the base IsInEditState; turning edit state on also
        /// closes every visible swiped cell without animation.
        /// </summary>
        public virtual bool IsInEditState
        {
            set
            {
                if (value)
                {
                    this.SetEditState(value);
                    this.ResetVisibleCells();

                    return;
                }

                this.SetEditState(value);
            }
        }

        /// <summary>
        /// Write-only record of the open cell, so that the next table scroll can close it.
        /// </summary>
        public UITableViewCell CellWithSwipeInProgress 
        {
            set
            {
                this.cellWithSwipeInProgress = value;
            }
        }

        public override void WillDisplay(UITableView tableView, UITableViewCell cell, NSIndexPath indexPath)
        {
            // Closing before the base call means a reused cell that was left open is shown closed.
            if(cell is ISwipeableViewCell swipableCell)
                this.ResetSwipeCell(swipableCell);

            base.WillDisplay(tableView, cell, indexPath);
        }

        public override void Scrolled(UIScrollView scrollView)
        {
            // Exact type match: only a scroll view whose runtime type is UITableView itself closes
            // the recorded cell, so a UITableView subclass or a nested scroll view does not.
            if (scrollView.GetType().Equals(typeof(UITableView)))
            {
                if(cellWithSwipeInProgress is ISwipeableViewCell swipableCell)
                    this.ResetSwipeCell(swipableCell, true);
            }

            base.Scrolled(scrollView);
        }

        public void ResetVisibleCells(bool animate = false)
        {
            if (this.TableView == null) return;

            if (this.TableView.VisibleCells.Length <= 0) return;

            foreach (UITableViewCell cell in this.TableView.VisibleCells)
            {
                if (cell is ISwipeableViewCell swipableCell)
                    this.ResetSwipeCell(swipableCell, animate);
            }
        }

        private void SetEditState(bool value) => this.isInEditState = value;

        private void ResetSwipeCell(ISwipeableViewCell cell, bool animate = false)
        {
            // Null or already closed cells are left alone; the casts below require the cell to be
            // a UITableViewCell.
            if (cell == null || cell.IsCellClosed) return;

            ((UITableViewCell)cell).LayoutIfNeeded();
            cell.DeleteButton.Hidden = false;
            cell.IsCellClosed = true;

            // With animate set, layout changes still pending after the flag changes are animated
            // over 0.35 seconds.
            if (animate)
                UIView.Animate(.35, () => ((UITableViewCell)cell).LayoutIfNeeded());
        }
    }
}
