/*
 * Extends the tabs collection source with the UIKit callbacks fired just before a cell appears and
 * after it leaves the screen. It also has a public Resume entry point and keeps cell registration
 * in a private helper.
 */
using FenvaRex.Mobile.Core.ViewModels.Bags.Markets.Abstractions;
using FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Tabs;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.DataSources.CollectionSources.TabsView
{
    public class MarketOverviewTabsCollectionViewSource : CiTabsViewCollectionViewSource
    {
        public override void WillDisplayCell(UICollectionView collectionView, UICollectionViewCell cell, NSIndexPath indexPath)
        {
        }

        public override void CellDisplayingEnded(UICollectionView collectionView, UICollectionViewCell cell, NSIndexPath indexPath)
        {
        }

        public void Resume()
        {
        }

        void RegisterCells()
        {
        }
    }
}
