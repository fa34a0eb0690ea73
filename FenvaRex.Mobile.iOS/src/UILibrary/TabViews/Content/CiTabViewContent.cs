/*
 * Plain holder, not a view, for the tab view's content collection view, its data source and its
 * layout. Setting a new collection view first clears the source on the previous one.
 */
using FenvaRex.Mobile.iOS.DataSources.CollectionSources.TabsView;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.TabViews.Content
{
    public class CiTabViewContent
    {
        private UICollectionView _tabsCollectionView;
        private UICollectionViewLayout _contentCollectionViewLayout;

        public UICollectionView ContentCollectionView
        {
            get => _tabsCollectionView;
            set
            {
                if(_tabsCollectionView != null)
                {
                    _tabsCollectionView.Source = null;
                }
                _tabsCollectionView = value;
                InitializeView();
            }
        }

        public CiTabsViewCollectionViewSource ContentCollectionViewSource
        {
            // Null when no collection view is set; throws if the view's source is of another type.
            get => (CiTabsViewCollectionViewSource)_tabsCollectionView?.Source;
            set
            {
                // The value is dropped when no collection view is set yet.
                if(ContentCollectionView != null)
                {
                    ContentCollectionView.Source = value;
                }
            }
        }

        public UICollectionViewLayout ContentCollectionViewLayout
        {
            set
            {
                if(_contentCollectionViewLayout != null)
                {
                    // This holder disposes the layout it held before, so a layout passed in should
                    // not be shared with other views.
                    _contentCollectionViewLayout.Dispose();
                }
                _contentCollectionViewLayout = value;
                if(ContentCollectionView != null)
                {
                    ContentCollectionView.CollectionViewLayout = value;
                }
            }
        }
        
        private void InitializeView()
        {

        }
    }
}
