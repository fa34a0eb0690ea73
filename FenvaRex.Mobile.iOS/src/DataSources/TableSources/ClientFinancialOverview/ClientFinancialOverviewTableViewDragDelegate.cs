/*
 * A table-view drag delegate that takes an items source through a write-only property and
 * overrides none of the drag callbacks.
 */
using Foundation;
using System.Collections;
using UIKit;

namespace FenvaRex.Mobile.iOS.DataSources.TableSources.ClientFinancialOverview
{
    public class ClientFinancialOverviewTableViewDragDelegate : UITableViewDragDelegate
    {
        IEnumerable consumersItemsSource;
        public IEnumerable ItemsSource
        {
            set
            {
                this.consumersItemsSource = value;
            }
        }
    }
}
