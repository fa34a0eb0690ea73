/*
 * Extends the tabs collection source with the UIKit callback fired just before each cell appears,
 * and keeps cell registration in a private helper.
 */
using FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Transaction;
using FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Tabs;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.DataSources.CollectionSources.TabsView
{
    public class TradeTicketTabsCollectionViewSource : CiTabsViewCollectionViewSource
    {
        public override void WillDisplayCell(UICollectionView collectionView, UICollectionViewCell cell, NSIndexPath indexPath)
        {
        }

        void RegisterCells()
        {
        }
    }
}
