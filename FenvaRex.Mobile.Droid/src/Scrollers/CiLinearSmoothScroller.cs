/*
 * Smooth scroller whose snap preferences are fixed at construction and whose scroll duration can
 * be supplied by a delegate.
 */
using Android.Content;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Delegates;

namespace FenvaRex.Mobile.Droid.Scrollers
{
    public class CiLinearSmoothScroller : LinearSmoothScroller
    {
        /// <summary>
        /// The default -1 equals LinearSmoothScroller's SNAP_TO_START, so the target view lines up
        /// with the start edge unless told otherwise.
        /// </summary>
        public CiLinearSmoothScroller(Context context, int verticalSnapPreference = -1,
            int horizontalSnapPreference = -1) : base(context)
        {
            VerticalSnapPreference = verticalSnapPreference;
            HorizontalSnapPreference = horizontalSnapPreference;
        }

        public CalculateTimeForScrollingDelegate CalculateTimeForScrollingDelegate { get; set; }

        protected override int HorizontalSnapPreference { get; }
        protected override int VerticalSnapPreference { get; }

        protected override int CalculateTimeForScrolling(int dx)
        {
            // Without a delegate, the base duration for dx pixels is used.
            return CalculateTimeForScrollingDelegate?.Invoke(dx) ?? base.CalculateTimeForScrolling(dx);
        }
    }
}
