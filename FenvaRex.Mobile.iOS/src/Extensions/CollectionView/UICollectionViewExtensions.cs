/*
 * Selects an item in a collection view without animation. If the item is not currently visible, it
 * also scrolls the item to the horizontal centre. Any exception is caught and dropped, so a
 * failing index path leaves the view unchanged and is not reported.
 */
using System;
using System.Linq;
using FenvaRex.Mobile.iOS.BaseClasses.Cells;
using FenvaRex.Mobile.Libs.Miscellaneous;
using Foundation;
using NLog;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions.CollectionView
{
    public static class UICollectionViewExtensions
    {
        public static void SelectItemAt(this UICollectionView collectionView, NSIndexPath indexPath)
        {
            try
            {
                // Stops any running bounds-origin animation first, so the selection and scroll
                // start from the view's current offset.
                collectionView.Layer.RemoveAnimationForKey("bounds.origin");
                if (collectionView.IndexPathsForVisibleItems.Contains(indexPath))
                    collectionView.SelectItem(indexPath, false, UICollectionViewScrollPosition.None);
                else
                {
                    collectionView.SelectItem(indexPath, false, UICollectionViewScrollPosition.None);
                    // The scroll is not animated, so the item is centred at once, together with
                    // the unanimated selection.
                    collectionView.ScrollToItem(indexPath, UICollectionViewScrollPosition.CenteredHorizontally, false);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
