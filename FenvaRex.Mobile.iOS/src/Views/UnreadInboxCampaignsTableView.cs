/*
 * Provides a table view that resizes its scroll indicators before each reload and raises
 * DeletedRows after rows are removed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views
{
    /// <summary>
    /// View hack for pull-to-refresh scroll indicator.
    /// 
    /// The indicator width must be maximized to 1.0 width.
    /// </summary>
    [DesignTimeVisible(true)]
    [Register(nameof(UnreadInboxCampaignsTableView))]
    public class UnreadInboxCampaignsTableView : UITableView
    {
        public event EventHandler DeletedRows;

        const int NumberOfScrollbars = 2;
        const int VerticalScrollIndicatorId = 0;
        const int HorizontalScrollIndicatorId = 1;
        const string UIScrollViewScrollIndicatorClassName = "_UIScrollViewScrollIndicator";

        protected internal UnreadInboxCampaignsTableView(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Image views with user interaction enabled are treated as the indicators, with index 0 as
        /// vertical and index 1 as horizontal. ElementAtOrDefault returns null when fewer are
        /// present.
        /// </summary>
        public UIView VerticalScrollIndicator
            => Subviews.Where(x => x is UIImageView && x.UserInteractionEnabled).ToArray().ElementAtOrDefault(VerticalScrollIndicatorId);
        public UIView HorizontalScrollIndicator
            => Subviews.Where(x => x is UIImageView && x.UserInteractionEnabled).ToArray().ElementAtOrDefault(HorizontalScrollIndicatorId);

        public override void ReloadData()
        {
            // Looks one level down inside each image-view subview for views whose class name
            // matches the indicator class, and resizes each match before the base reload.
            var scrollIndicators = Subviews.OfType<UIImageView>()
                .SelectMany(x => x.Subviews)
                .Where(x => x.ClassIdName() == UIScrollViewScrollIndicatorClassName)
                .Select(x => x as UIImageView);

            foreach (var scrollIndicator in scrollIndicators)
                scrollIndicator.SetScrollIndicatorWidth();

            base.ReloadData();
        }

        public override void DeleteRows(NSIndexPath[] atIndexPaths, UITableViewRowAnimation withRowAnimation)
        {
            base.DeleteRows(atIndexPaths, withRowAnimation);
            // The event fires after the base deletion, so handlers see the table with the rows
            // already removed.
            DeletedRows?.Invoke(this, EventArgs.Empty);
        }
    }
}
