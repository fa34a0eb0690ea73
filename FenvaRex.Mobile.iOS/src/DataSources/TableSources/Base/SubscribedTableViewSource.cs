/*
 * Abstract table source base that keeps INotifyingCell cells informed of their visibility and
 * reports scrolling. The UIKit display callbacks notify the cell found through AnyCell.
 * SubscribeVisibleItems and UnsubscribeVisibleItems let callers notify every currently visible
 * cell at once. Each scroll raises TableViewScrolled with the content offset.
 */
using FenvaRex.Mobile.Core.Common.Constants;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Converters;
using FenvaRex.Mobile.UITestsInfrastructure.Interfaces;
using FenvaRex.Mobile.UITestsInfrastructure.Models;
using CoreGraphics;
using Foundation;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.DataSources.TableSources.Base
{
    public abstract class SubscribedTableViewSource : CiTableViewSource
    {
        public event EventHandler<CGPoint> TableViewScrolled;

        public override void WillDisplay(UITableView tableView, UITableViewCell cell, NSIndexPath indexPath)
        {
            base.WillDisplay(tableView, cell, indexPath);

            if (this.AnyCell(indexPath) is INotifyingCell notifyingCell)
                notifyingCell.NotifyCellVisibility(true);
        }

        public override void CellDisplayingEnded(UITableView tableView, UITableViewCell cell, NSIndexPath indexPath)
        {
            base.CellDisplayingEnded(tableView, cell, indexPath);

            if (this.AnyCell(indexPath) is INotifyingCell notifyingCell)
                notifyingCell.NotifyCellVisibility(false);
        }

        public override void Scrolled(UIScrollView scrollView)
        {
            base.Scrolled(scrollView);

            this.TableViewScrolled?.Invoke(this, scrollView.ContentOffset);
        }

        /// <summary>
        /// Marks every visible notifying cell as hidden, using the cell objects directly; it
        /// returns early when no table is attached or no cells are visible.
        /// </summary>
        public void UnsubscribeVisibleItems()
        {
            if (this.TableView == null) return;

            if (this.TableView.VisibleCells.Length <= 0) return;

            foreach (UITableViewCell cell in this.TableView.VisibleCells)
            {
                if (cell is INotifyingCell notifyingCell)
                    notifyingCell.NotifyCellVisibility(false);
            }
        }

        /// <summary>
        /// Counterpart of UnsubscribeVisibleItems that marks the visible notifying cells as shown
        /// again, with the same early returns.
        /// </summary>
        public void SubscribeVisibleItems()
        {
            if (this.TableView == null) return;

            if (this.TableView.VisibleCells.Length <= 0) return;

            foreach (UITableViewCell cell in this.TableView.VisibleCells)
            {
                if (cell is INotifyingCell notifyingCell)
                    notifyingCell.NotifyCellVisibility(true);
            }
        }
    }
}
