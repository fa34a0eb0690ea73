/*
 * Base table source for rows that can be deleted and reordered. The UIKit move and delete
 * callbacks become executions of the bound commands, which receive only row numbers, so sections
 * are not distinguished.
 */
using FenvaRex.Mobile.iOS.DataSources.Interfaces;
using Foundation;
using System.Collections.Generic;
using UIKit;

namespace FenvaRex.Mobile.iOS.DataSources.TableSources.Base
{
    public abstract class SubscribedEditableTableViewSource : SubscribedTableViewSource
    {
        public bool IsInEditState { set; private get; }

        public System.Windows.Input.ICommand DeleteItemCommand { protected get; set; }

        public System.Windows.Input.ICommand ReorderItemCommand { protected get; set; }

        public override void MoveRow(UITableView tableView, NSIndexPath sourceIndexPath, NSIndexPath destinationIndexPath)
        {
            // Sends a source and destination row pair; for example, dragging row 2 to the top
            // sends (2, 0). Nothing happens if no command is set.
            this.ReorderItemCommand?.Execute(new KeyValuePair<int, int>(sourceIndexPath.Row, destinationIndexPath.Row));
        }

        public override void CommitEditingStyle(UITableView tableView, UITableViewCellEditingStyle editingStyle, NSIndexPath indexPath) 
        {
            // Other editing styles, such as Insert, are ignored; a delete passes only the row
            // index.
            if (editingStyle == UITableViewCellEditingStyle.Delete)
                this.DeleteItemCommand?.Execute(indexPath.Row);
        }

        protected virtual void DeleteItemCommandSet()
        {
            if (this.DeleteItemCommand == null || !this.IsInEditState)
                return;
        }
    }
}
