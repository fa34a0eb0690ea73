/*
 * Lets users tap individual page dots. After each layout pass, every subview of the control
 * becomes interactive and gets a tap recognizer that raises PageChanged with that subview's
 * position.
 */
using FenvaRex.Mobile.iOS.Constants;
using Foundation;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("ClickablePageControl")]
    public class ClickablePageControl : UIPageControl
    {
        public event EventHandler<int> PageChanged;

        public override nint Pages
        {
            set
            {
                base.Pages = value;
            }
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            for (int i = 0; i < this.Subviews.Length; i++)
            {
                var view = this.Subviews[i];
                view.UserInteractionEnabled = true;
                view.AddGestureRecognizer(new UITapGestureRecognizer(() =>
                {
                    this.FireEvent(view);
                }));
            }
        }

        private void FireEvent(UIView view)
        {
            // The index is looked up at tap time, so it follows the current subview order; a view
            // no longer among the subviews gives -1.
            var index = Array.IndexOf(this.Subviews, view);
            this.PageChanged?.Invoke(this, index);
        }
    }
}
