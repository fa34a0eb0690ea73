/*
 * Cell contract holding a weak table view reference and a flag that ties table height to cell
 * height.
 */
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Interfaces
{
    public interface IHeightVariableCell
    {
        WeakReference<UITableView> TableViewWeakReference { get; set; }
        bool SetTableHeightToCellHeight { get; set; }
    }

}
