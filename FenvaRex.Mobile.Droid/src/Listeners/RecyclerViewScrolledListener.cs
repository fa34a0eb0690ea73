/*
 * Scroll listener that raises Scrolled with the RecyclerView's current horizontal and vertical
 * scroll offsets whenever a scroll moves it. It can also scroll to a given vertical offset.
 * RecyclerView must be set before the offsets are read.
 */
using System;
using System.Drawing;
using AndroidX.RecyclerView.Widget;
using Android.Views;

namespace FenvaRex.Mobile.Droid.Listeners
{
    public class RecyclerViewScrolledListener : RecyclerView.OnScrollListener
    {
        public event EventHandler<Point> Scrolled;

        public int LastX
        {
            get { return RecyclerView.ComputeHorizontalScrollOffset(); }
        }

        public int LastY
        {
            get { return RecyclerView.ComputeVerticalScrollOffset(); }
        }

        public RecyclerView RecyclerView { get; set; }

        #region Overrides

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            if (dy != 0 || dx != 0)
                Scrolled?.Invoke(this, new Point(LastX, LastY));
        }

        #endregion Overrides

        #region Public Methods

        public void ScrollTo(int offset)
        {
            // Scrolls by the difference from the current offset. For example, a target of 500 from
            // an offset of 300 scrolls down 200.
            var dt = offset - LastY;
            RecyclerView.ScrollBy(0, dt);
        }

        #endregion Public Methods
    }
}
