/*
 * Tab view whose tabs split the strip width equally. It builds fixed-width tabs and, on each
 * layout pass, sizes every tab item to the strip's height and to the strip's width divided by
 * MaxVisibleTabs.
 */
using FenvaRex.Mobile.iOS.UILibrary.TabViews.Base;
using FenvaRex.Mobile.iOS.UILibrary.TabViews.Tabs;
using FenvaRex.Mobile.iOS.Views.CollectionViewLayouts;
using Foundation;
using System;
using System.ComponentModel;

namespace FenvaRex.Mobile.iOS.UILibrary.TabViews
{
    [Register(nameof(CiFixedWidthTabView))]
    [DesignTimeVisible(true)]
    public class CiFixedWidthTabView : CiTabViewBase
    {
        private int _maxVisibleTabs;

        public CiFixedWidthTabView() : base()
        {
        }

        public CiFixedWidthTabView(IntPtr handle) : base(handle)
        {
        }

        public int MaxVisibleTabs
        {
            set => _maxVisibleTabs = value;
        }

        /// <summary>
        /// Expects the fixed-width tabs that CreateTabs returns; if other tabs are set through the
        /// base property, this cast throws.
        /// </summary>
        private CiTabViewFixedWidthTabs Tabs => (CiTabViewFixedWidthTabs)base.Tabs;

        private TopBarFixedWidthCollectionViewLayout TabsLayout => (TopBarFixedWidthCollectionViewLayout)Tabs.TabsCollectionViewLayout;

        protected override CiTabViewTabsBase CreateTabs()
        {
            return new CiTabViewFixedWidthTabs(null);
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            TabsLayout.VisibleTabsCountOverride = (float)_maxVisibleTabs;

            // For example, a strip 320 wide and 44 high with MaxVisibleTabs 4 gives items of 80 by
            // 44. The size is assigned only when it differs from the current one.
            if (TabsLayout.ItemSize.Height != Tabs.TabsCollectionView.Bounds.Height ||
                TabsLayout.ItemSize.Width != Tabs.TabsCollectionView.Bounds.Width / (float)_maxVisibleTabs)
            {
                TabsLayout.ItemSize = new System.Drawing.SizeF(Tabs.TabsCollectionView.Bounds.Width / _maxVisibleTabs, Tabs.TabsCollectionView.Bounds.Height);
            }
        }
    }
}
