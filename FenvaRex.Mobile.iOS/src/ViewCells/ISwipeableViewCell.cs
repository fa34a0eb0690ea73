/*
 * Contract for a table cell with left and right swipe menus. The cell can be enabled, track
 * touches, reset its swipe instantly or animated, and accept a gesture delegate and a swipeable
 * source.
 */
using FenvaRex.Mobile.iOS.DataSources.Interfaces;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells
{
    public interface ISwipeableViewCell
    {
        UISwipeMenu LeftMenu { get; }
        UISwipeMenu RightMenu { get; }
        bool Enabled { get; set; }
        bool IsBeingTouched { get; set; }

        void Refresh();
        void ResetSwipe();
        void AnimateResetSwipe(Action onCompletion = null);
        void SetRecognizerDelegate(UIGestureRecognizerDelegate gestureDelegate);
        void SetSwipeableSource(ISwipeableSource swipeableSource);
    }
}
