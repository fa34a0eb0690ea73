/*
 * Base for the tab strip of a tab view. It holds the tabs UICollectionView, pins it to its
 * superview, gives it the subclass's layout and a dark grey background, and feeds it items through
 * a TopBarCollectionViewSource that must be set first. Subclasses supply the cell key and the
 * layout and can react to new item lists through OnItemsSourceUpdated.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.iOS.DataSources.CollectionSources.Pager;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Utilities;
using Foundation;
using System.Collections;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.TabViews.Tabs
{
    public abstract class CiTabViewTabsBase
    {
        private UICollectionView _tabsCollectionView;

        #region Tab settings

        protected const int TabItemHeight = 40;
        private const int TabsViewHeight = 44;

        #endregion Tab settings

        #region Tab underline visual settings

        private const int UnderlineHeight = 4;
        private const int UnderlineWidth = 60;
        private const float UnderlineCornerRadius = 3;
        private const int UnderlineBackgroundViewHeight = 2;

        #endregion

        private UIView _underlineBackgroundView;
        private UIView _selectorView;

        public abstract NSString TabsCollectionViewCellKey { get; }

        public abstract UICollectionViewLayout TabsCollectionViewLayout { get; }

        public UICollectionView TabsCollectionView
        {
            get => _tabsCollectionView;
            // The new view must already have a superview, because the constraints are made against
            // it. The source on the old view is cleared first.
            set
            {
                if (_tabsCollectionView != null)
                {
                    _tabsCollectionView.Source = null;
                }
                _tabsCollectionView = value;
                InitializeView(value);
            }
        }

        public TopBarCollectionViewSource TabsCollectionViewSource
        {
            get => (TopBarCollectionViewSource)_tabsCollectionView?.Source;
            set
            {
                if (TabsCollectionView != null)
                {
                    TabsCollectionView.Source = value;
                }
            }
        }

        public IEnumerable ItemsSource
        {
            set
            {
                // Items go to the source before ReloadData so the reload sees them; the subclass
                // hook runs last.
                var collectionViewSource = (TopBarCollectionViewSource)_tabsCollectionView.Source;

                collectionViewSource.ItemsSource = value;
                
                _tabsCollectionView.ReloadData();
                OnItemsSourceUpdated();
            }
        }

        protected CiTabViewTabsBase(UICollectionView contentCollectionView)
        {
            // Sets the title font of every UINavigationBar in the app to OpenSans Regular 17, each
            // time a tabs object is built.
            UITextAttributes textAttribute = new UITextAttributes() { Font = UIFonts.PrimitiveFonts.OpenSansStyles.OpenSansRegular.FontWithSize(17)};
            UINavigationBar.Appearance.TitleTextAttributes = textAttribute;
        }

        public void StyleViews(IThemeRepository themeRepository)
        {
            // Replaces the grey background set in InitializeView with the theme's tab bar colour.
            _tabsCollectionView.ApplyBackground(themeRepository.LoadUIView().Resources.StyleScheme.TabBarBackgroundColor);
        }

        protected virtual void OnItemsSourceUpdated()
        {
        }

        private void InitializeView(UICollectionView contentCollectionView)
        {
            AddConstraints();

            contentCollectionView.CollectionViewLayout = TabsCollectionViewLayout;
            contentCollectionView.BackgroundColor = UIColor.FromRGB(50, 50, 50);
        }

        private void AddConstraints()
        {
            var superView = _tabsCollectionView.Superview;

            SetupConstraints.WithoutInset(_tabsCollectionView, superView);
        }
    }
}
