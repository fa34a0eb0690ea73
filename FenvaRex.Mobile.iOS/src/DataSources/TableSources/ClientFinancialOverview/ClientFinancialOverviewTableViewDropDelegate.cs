/*
 * A table-view drop delegate that takes an items source through a write-only property. Its
 * PerformDrop override has an empty body, so completing a drop runs no code of its own.
 */
using System.Collections;
using UIKit;

namespace FenvaRex.Mobile.iOS.DataSources.TableSources.ClientFinancialOverview
{
    public class ClientFinancialOverviewTableViewDropDelegate : UITableViewDropDelegate
    {
        IEnumerable consumersItemsSource;
        public IEnumerable ItemsSource
        {
            set
            {
                this.consumersItemsSource = value;
            }
        }

        public override void PerformDrop(UITableView tableView, IUITableViewDropCoordinator coordinator)
        {
        }
    }

}
