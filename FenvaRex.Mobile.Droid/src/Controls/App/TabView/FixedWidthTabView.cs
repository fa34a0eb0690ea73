/*
 * Builds a tab view whose tab strip is a FixedWidthTabLayout spanning the full width and whose
 * pager is a ViewPager2 that takes the remaining space and ignores swipes. The two factory
 * overrides supply these children, and MaxVisibleTabs reads and writes the limit stored on the tab
 * strip.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Droid.Controls.App.TabLayout;
using FenvaRex.Mobile.Droid.Controls.App.TabLayout.Base;
using AndroidX.ViewPager2.Widget;
using System;

namespace FenvaRex.Mobile.Droid.Controls.App.TabView
{
    [global::Android.Runtime.Register("fenvarex.mobile.droid.controls.FixedWidthTabView")]
    public class FixedWidthTabView : TabViewBase
    {
        /// <summary>
        /// Constructor the Xamarin runtime uses when wrapping an existing Java-side instance.
        /// </summary>
        public FixedWidthTabView(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        public FixedWidthTabView(Context context) : base(context)
        {

        }

        public FixedWidthTabView(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        public FixedWidthTabView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {

        }

        public FixedWidthTabView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {

        }

        public int MaxVisibleTabs
        {
            // FixedWidthTabBar is null when TabBar is not a FixedWidthTabLayout, so both accessors
            // then throw NullReferenceException.
            get => FixedWidthTabBar.MaxVisibleTabs;
            set => FixedWidthTabBar.MaxVisibleTabs = value;
        }

        FixedWidthTabLayout FixedWidthTabBar => TabBar as FixedWidthTabLayout;

        protected override TabLayoutBase CreateTabBar(Context context, IAttributeSet attributeSet)
        {
            // Matches the parent's width and wraps its own height.
            return new FixedWidthTabLayout(Context, attributeSet)
            {
                LayoutParameters = new LinearLayout.LayoutParams
                    (ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.WrapContent)
            };
        }

        protected override ViewPager2 CreateViewPager(Context context, IAttributeSet attributeSet)
        {
            // Weight 1 lets the pager take the space left after the tab strip; with user input
            // disabled, pages change only through code, not swipes.
            return new ViewPager2(context, attributeSet)
            {
                LayoutParameters = new LinearLayout.LayoutParams
                    (ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.MatchParent)
                {
                    Weight = 1
                },
                UserInputEnabled = false
            };
        }
    }
}
