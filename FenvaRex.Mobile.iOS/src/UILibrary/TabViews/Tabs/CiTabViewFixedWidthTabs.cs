/*
 * Fixed-width tabs. Cells use GenericTabCell's key, and the layout is one
 * TopBarFixedWidthCollectionViewLayout, created on the first read and returned on every later
 * read, so the owning tab view can cast and resize it.
 */
using FenvaRex.Mobile.iOS.Views.CollectionViewLayouts;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.TabViews.Tabs
{
    public class CiTabViewFixedWidthTabs : CiTabViewTabsBase
    {
        private TopBarFixedWidthCollectionViewLayout _tabsCollectionViewLayout;

        public CiTabViewFixedWidthTabs(UICollectionView contentCollectionView) : base(contentCollectionView)
        {
        }

        public override NSString TabsCollectionViewCellKey => GenericTabCell.Key;

        public override UICollectionViewLayout TabsCollectionViewLayout
        {
            get
            {
                if (_tabsCollectionViewLayout == null)
                {
                    _tabsCollectionViewLayout = new TopBarFixedWidthCollectionViewLayout();
                }

                return _tabsCollectionViewLayout;
            }
        }

        /// <summary>
        /// Runs after each item list assignment, once the base has reloaded the tabs collection
        /// view.
        /// </summary>
        protected override void OnItemsSourceUpdated()
        {
            RegisterCells();
        }

        private void RegisterCells()
        {
        }
    }
}
