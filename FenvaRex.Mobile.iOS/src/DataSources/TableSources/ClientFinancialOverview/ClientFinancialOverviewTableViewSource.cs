/*
 * Table source for the client financial overview whose only addition is running UpdateOptionsOrder
 * after UIKit moves a row.
 */
using FenvaRex.Mobile.iOS.DataSources.TableSources.Base;
using Foundation;
using MvvmCross.Commands;
using UIKit;

namespace FenvaRex.Mobile.iOS.DataSources.TableSources.ClientFinancialOverview
{
    public class ClientFinancialOverviewTableViewSource : CiTableViewSource
    {
        public IMvxCommand UpdateOptionsOrder { private get; set; }

        public override void WillDisplay(UITableView tableView, UITableViewCell cell, NSIndexPath indexPath)
        {
            base.WillDisplay(tableView, cell, indexPath);
        }

        public override void MoveRow(UITableView tableView, NSIndexPath sourceIndexPath, NSIndexPath destinationIndexPath)
        {
            base.MoveRow(tableView, sourceIndexPath, destinationIndexPath);

            // Runs after the base move, without an argument or a null check, so UpdateOptionsOrder
            // must be set before any row is moved.
            this.UpdateOptionsOrder.Execute();
        }
    }
}
