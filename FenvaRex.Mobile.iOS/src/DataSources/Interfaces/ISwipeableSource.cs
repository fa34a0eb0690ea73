/*
 * Tracks the cell being swiped and resets visible cells, without animation by default.
 */
using UIKit;

namespace FenvaRex.Mobile.iOS.DataSources.Interfaces
{
    public interface ISwipeableSource
    {
        UITableViewCell CellWithSwipeInProgress { get; set; }

        void ResetVisibleCells(bool animate = false);
    }
}
