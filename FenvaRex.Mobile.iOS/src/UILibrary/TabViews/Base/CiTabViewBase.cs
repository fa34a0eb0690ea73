/*
 * Base for a two-part tab control: a strip of tabs on top and a content collection view below it,
 * each held by a helper object that owns its UICollectionView. The constructor gets the tabs from
 * the subclass through CreateTabs, builds both collection views as subviews, hands them to the
 * helpers and then lays them out. Item lists reach the helpers through TabsItemsSource and
 * ContentItemsSource, and setting the content items also gives the content's scroll handler the
 * tabs object.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.iOS.UILibrary.TabViews.Content;
using FenvaRex.Mobile.iOS.UILibrary.TabViews.Tabs;
using FenvaRex.Mobile.iOS.Utilities;
using Foundation;
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.TabViews.Base
{
    public abstract class CiTabViewBase : UIView
    {
        /// <summary>
        /// Top inset in points between the content view and its superview; the other sides use 8.
        /// </summary>
        private const float TabsToContentMargin = 4;

        private CiTabViewTabsBase _tabs;
        private CiTabViewContent _content;

        #region Pure virtual methods

        /// <summary>
        /// Each implementing class needs to implement this to provide the specific tabs type for the view.
        /// </summary>
        protected abstract CiTabViewTabsBase CreateTabs();

        #endregion Pure virtual methods

        #region Constructors

        protected CiTabViewBase() : base()
        {
            InitializeView();
        }

        protected CiTabViewBase(IntPtr handle) : base(handle)
        {
            InitializeView();
        }

        #endregion Constructors

        public IEnumerable TabsItemsSource
        {
            set
            {
                // The tabs collection view must already carry a TopBarCollectionViewSource,
                // because the tabs cast to it on assignment.
                Tabs.ItemsSource = value;
            }
        }

        public object SelectedTab
        {
            set
            {
            }
        }

        public IEnumerable ContentItemsSource
        {
            get => Content.ContentCollectionViewSource.ItemsSource;
            set
            {
                Content.ContentCollectionViewSource.ItemsSource = value;

                // Wired again on each assignment. A content source must already be set on the
                // content collection view.
                Content.ContentCollectionViewSource.ScrollHandler.TabsScrollHandler = Tabs;
            }
        }

        public object SelectedContentItem
        {
            set
            {
                // Null values and items not in the list are ignored. The list must be set and must
                // implement IList for the index lookup. For example, with items [a, b, c], setting
                // b scrolls to row 1 of section 0 without animation.
                if (value != null && ContentItemsSource.Cast<object>().Contains(value))
                {
                    int position = ((IList)ContentItemsSource).IndexOf(value);

                    Content.ContentCollectionView.ScrollToItem(NSIndexPath.FromRowSection(position, 0), UICollectionViewScrollPosition.None, false);
                }
            }
        }

        public CiTabViewTabsBase Tabs
        {
            get => _tabs;
            set
            {
                // The outgoing tabs' collection view is taken out of the hierarchy and its source
                // loses its MapGesture; then the new tabs' view is added.
                if (_tabs != null)
                {
                    _tabs.TabsCollectionView.RemoveFromSuperview();
                    _tabs.TabsCollectionViewSource.MapGesture = null;
                }
                _tabs = value;
                if (_tabs != null)
                {
                    AddSubview(_tabs.TabsCollectionView);
                }
            }
        }

        public CiTabViewContent Content
        {
            get => _content;
            set
            {
                if (_content != null)
                {
                    _content.ContentCollectionView.RemoveFromSuperview();
                }
                _content = value;
                if (_content != null)
                {
                    AddSubview(_content.ContentCollectionView);
                }
            }
        }

        public void InitializeStyles(IThemeRepository themeRepository)
        {
            _tabs.StyleViews(themeRepository);
        }

        private void InitializeView()
        {
            // CreateTabs is called from the base constructor, so a subclass override runs before
            // the subclass's own constructor body.
            _tabs = CreateTabs();
            _content = new CiTabViewContent();

            // Both views are subviews before their constraints are made.
            var tabs = new UICollectionView(new RectangleF(), Tabs?.TabsCollectionViewLayout);
            AddSubview(tabs);

            if (Tabs != null)
            {
                Tabs.TabsCollectionView = tabs;
            }

            var content = new UICollectionView(new RectangleF(), Tabs?.TabsCollectionViewLayout);
            AddSubview(content);

            if (Content != null)
            {
                Content.ContentCollectionView = content;
            }

            AddConstraints();
        }

        private void AddConstraints()
        {
            UIView tabs = _tabs.TabsCollectionView;
            UIView content = _content.ContentCollectionView;
            
            // Tabs fill this view with no inset. The content is tied below the tabs with a height
            // of at least zero and inset from its superview.
            SetupConstraints.WithoutInset(tabs, this);

            SetupConstraints.TopOut(content, tabs).Height.Set(0, NSLayoutRelation.GreaterThanOrEqual).Add(this);

            SetupConstraints.Inset(content, content.Superview, insets: new UIEdgeInsets(TabsToContentMargin, 8, 8, 8));
        }
    }
}
