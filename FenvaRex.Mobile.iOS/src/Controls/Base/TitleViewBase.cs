/*
 * Base for title views whose content comes from a nib named by the subclass. Subclasses supply the
 * nib name and two margin constraints; XibLoad caches those constraints' constants, and
 * LayoutSubviews compares the current constants against that cache before resizing the superview.
 */
using System;
using System.Drawing;
using System.Linq;

using Foundation;

using MvvmCross.Platforms.Ios.Binding.Views;

using UIKit;

namespace FenvaRex.Mobile.iOS.Controls.Base
{
    public abstract class TitleViewBase : MvxView
    {
        /// <summary>
        /// The margin constants captured at the last successful load; both start at 0 until a nib
        /// view is loaded.
        /// </summary>
        private float _rightMargin;
        private float _leftMargin;

        protected abstract string NibName { get; }
        protected abstract NSLayoutConstraint HeaderLeftMarginConstraint { get; }
        protected abstract NSLayoutConstraint HeaderRightMarginConstraint { get; }

        /// <summary>
        /// Prefers the grandparent view, falls back to the direct superview and is null when
        /// neither exists.
        /// </summary>
        private UIView SuperviewForCalculations => Superview?.Superview ?? Superview;

        protected UIView FirstViewFromNibsArray { get; private set; }

        protected TitleViewBase(RectangleF bounds) : base(bounds)
        {
        }

        protected TitleViewBase(IntPtr handle) : base(handle)
        {
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            // The nib is loaded again whenever either margin constraint no longer matches the
            // cached values. It is also loaded while no nib view has been loaded yet.
            if (FirstViewFromNibsArray == null || HeaderLeftMarginConstraint.Constant != _leftMargin || HeaderRightMarginConstraint.Constant != _rightMargin)
            {
                XibLoad();
            }

            CenterTheTitle();
        }

        protected virtual void XibLoad()
        {
            // Without this removal, a reload would leave the old nib view under the new one.
            FirstViewFromNibsArray?.RemoveFromSuperview();

            // Loading with this view as owner connects its outlets; only the first UIView among
            // the nib's top-level objects is kept, and the result is null when there is none.
            FirstViewFromNibsArray = NSBundle.MainBundle
                .LoadNib(NibName, this, null)
                .OfType<UIView>()
                .FirstOrDefault();
                
            // On a null result the margins are not cached and nothing is added, and the null value
            // makes the next layout pass try loading again.
            if (FirstViewFromNibsArray == null)
            {
                return;
            }

            // Caching the constants right after loading gives later LayoutSubviews passes a
            // baseline to detect margin changes.
            _leftMargin = (float)HeaderLeftMarginConstraint.Constant;
            _rightMargin = (float)HeaderRightMarginConstraint.Constant;

            // Each reload adds the first nib view in place of the previous one.
            Add(FirstViewFromNibsArray);
        }

        private void CenterTheTitle()
        {
            // Before the view is in a hierarchy there is no superview to resize, so the title is
            // left as is.
            if (Superview == null)
            {
                return;
            }

            const int spaceOccupiedByRightAndLeftButtonsOnNewsView = 120;

            // The width comes from the screen, not the superview; for example, on a 375-point-wide
            // screen the superview becomes 255 by 44 at origin 0,0.
            Superview.Frame = new CoreGraphics.CGRect(0, 0, UIScreen.MainScreen.Bounds.Size.Width - spaceOccupiedByRightAndLeftButtonsOnNewsView, 44);
        }
    }
}
