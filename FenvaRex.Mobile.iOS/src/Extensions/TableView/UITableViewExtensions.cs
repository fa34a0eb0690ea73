/*
 * Table-view helpers that scroll to the first row of section 0 and refresh the header or footer. A
 * refresh assigns null to the property and then puts the same view back.
 */
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions.TableView
{
    public static class UITableViewExtensions
    {
        public static void ScrollToTop(this UITableView tableView, bool animated = false)
        {
            // Row count is checked first because scrolling to a row that does not exist raises an
            // exception. With no rows, the call does nothing.
            if (tableView.NumberOfRowsInSection(0) > 0)
            {
                NSIndexPath topIndexPath = NSIndexPath.FromRowSection(0, 0);
                tableView.ScrollToRow(topIndexPath, UITableViewScrollPosition.Top, animated);
            }
        }

        public static void RefreshFooter(this UITableView tableView)
        {
            var footerView = tableView.TableFooterView;
            // The null assignment between the read and the re-assignment makes the table detach
            // and re-attach the same view.
            tableView.TableFooterView = null;
            tableView.TableFooterView = footerView;
        }

        public static void RefreshHeader(this UITableView tableView)
        {
            var headerView = tableView.TableHeaderView;
            tableView.TableHeaderView = null;
            tableView.TableHeaderView = headerView;
        }
    }
}
