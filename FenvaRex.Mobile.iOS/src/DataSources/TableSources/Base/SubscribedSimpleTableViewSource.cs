/*
 * Simple MvvmCross table source that tells cells when they appear or disappear and reports
 * scrolling. The display callbacks look up the cell for the index path through AnyCell and, if it
 * implements INotifyingCell, mark it visible or hidden. Each scroll raises TableViewScrolled with
 * the current content offset.
 */
using FenvaRex.Mobile.Core.Common.Constants;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Converters;
using FenvaRex.Mobile.UITestsInfrastructure.Interfaces;
using FenvaRex.Mobile.UITestsInfrastructure.Models;
using CoreGraphics;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.DataSources.TableSources.Base
{
    public class SubscribedSimpleTableViewSource : MvxSimpleTableViewSource
    {
        public event EventHandler<CGPoint> TableViewScrolled;

        public override void WillDisplay(UITableView tableView, UITableViewCell cell, NSIndexPath indexPath)
        {
            // The base handler runs before the cell is notified, and the cell tested is the one
            // AnyCell returns rather than the cell argument.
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

            // Subscribers get the offset as a point, so the vertical scroll position is its Y
            // value.
            this.TableViewScrolled?.Invoke(this, scrollView.ContentOffset);
        }
    }
}
