/*
 * Two horizontal tab-bar layouts with zero line spacing: the fixed-width one divides the screen
 * width equally among the visible tabs, and the flexible one sets nothing beyond those shared
 * scroll settings.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.iOS.Utilities;
using CoreGraphics;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views.CollectionViewLayouts
{
    public sealed class TopBarFixedWidthCollectionViewLayout : UICollectionViewFlowLayout
    {
        readonly int _itemHeight;

        int _maxVisibleTabs;
        int _itemCount;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TopBarFixedWidthCollectionViewLayout(int maxVisibleTabs, int itemHeight)
        {
            _maxVisibleTabs = maxVisibleTabs;
            _itemHeight = itemHeight;

            ScrollDirection = UICollectionViewScrollDirection.Horizontal;
            MinimumLineSpacing = 0;
        }

        /// <summary>
        /// Defaults to at most three visible tabs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TopBarFixedWidthCollectionViewLayout(int itemHeight) : this(3, itemHeight)
        {
        }

        public int MaxVisibleTabs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _maxVisibleTabs = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateItemCount(int itemCount)
        {
            // The count is stored first because UpdateItemWidth reads it.
            _itemCount = itemCount;
            UpdateItemWidth();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateItemWidth()
        {
            // For example, on a 375-point screen with 3 maximum tabs, 5 items give a width of 125
            // and 2 items give 187.5; with 0 items the method returns and ItemSize stays as it
            // was.
            var maxVisibleTabs = Math.Min(_itemCount, _maxVisibleTabs);
            if (maxVisibleTabs <= 0) return;

            var itemWidth = UIScreen.MainScreen.Bounds.Width / maxVisibleTabs;

            ItemSize = new CGSize(itemWidth, _itemHeight);
        }
    }

    public sealed class TopBarFlexibleWidthCollectionViewLayout : UICollectionViewFlowLayout
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TopBarFlexibleWidthCollectionViewLayout()
        {
            ScrollDirection = UICollectionViewScrollDirection.Horizontal;
            MinimumLineSpacing = 0;
        }
    }
}
