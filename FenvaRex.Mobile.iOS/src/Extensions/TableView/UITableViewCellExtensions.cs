/*
 * Finds UIKit's reorder control among a cell's nested subviews and shows or hides it depending on
 * whether the delete confirmation is showing. ForceSubscribe runs that reset first. It then turns
 * on user interaction for the cell, its content view, and every direct subview of both, and clears
 * the content view's layout margins.
 */
using Foundation;
using System.Linq;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions.TableView
{
    public static class UITableViewCellExtensions
    {
        /// <summary>
        /// UIKit's private class for the reorder control, found by its native class name. It is not
        /// found if UIKit renames it.
        /// </summary>
        private const string ReorderControlClassName = "UITableViewCellReorderControl";

        public static void ForceSubscribe(this UITableViewCell cell)
        {
            cell.ForceResetSwipe();

            cell.UserInteractionEnabled = true;
            cell.ContentView.UserInteractionEnabled = true;
            cell.ContentView.LayoutMargins = new UIEdgeInsets();
            foreach (var view in cell.Subviews)
                view.UserInteractionEnabled = true;
            foreach (var view in cell.ContentView.Subviews)
                view.UserInteractionEnabled = true;
        }

        public static void ForceResetSwipe(this UITableViewCell cell)
        {
            UIView reorderImage = null;
            // The search goes only one level below each direct subview of the cell and stops at
            // the first match.
            foreach (var view in cell.Subviews)
            {
                reorderImage = view.Subviews.FirstOrDefault(v => v.Class.Name == ReorderControlClassName);
                if (reorderImage != null)
                    break;
            }

            if (reorderImage != null)
            {
                // Hides the reorder control while the delete confirmation is up and shows it
                // otherwise. The cell's z-position is reset to 0 only when the control was found.
                if (cell.ShowingDeleteConfirmation)
                    reorderImage.Alpha = 0;
                else
                    reorderImage.Alpha = 1;
                cell.Layer.ZPosition = 0;
            }
        }
    }
}
