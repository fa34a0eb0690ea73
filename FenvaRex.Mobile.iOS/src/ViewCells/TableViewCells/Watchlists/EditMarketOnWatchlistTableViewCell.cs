/*
 * Editable watchlist market row. Once it has a data context, it binds a reorder image and a name,
 * styles the reorder image, and attaches a tap recognizer to the delete image that runs
 * DeleteCommand. Each time the cell moves to a window it hides the table's native reorder control.
 * Each layout pass shifts the cell's own reorder container sideways by a computed offset.
 * DeleteCommand is set from outside the cell.
 */
#region

using System;
using System.Windows.Input;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Extensions;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

#endregion

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Watchlists
{
    [Register("EditMarketOnWatchlistTableViewCell")]
    public class EditMarketOnWatchlistTableViewCell : MvxTableViewCell
    {
        #region Constants, Constructors, Statics and Fields

        public static readonly NSString Key = new NSString("EditMarketOnWatchlistTableViewCell");
        public static readonly UINib Nib;

        /// <summary>
        /// Kept in a field as well as attached to DeleteImageView.
        /// </summary>
        private UITapGestureRecognizer _tapGestureRecognizer;

        #endregion

        static EditMarketOnWatchlistTableViewCell()
        {
            Nib = UINib.FromName("EditMarketOnWatchlistTableViewCell", NSBundle.MainBundle);
        }

        protected EditMarketOnWatchlistTableViewCell(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Write-only from outside; while it is null, a delete tap does nothing.
        /// </summary>
        public ICommand DeleteCommand { set; private get; }

        public override void WillMoveToWindow(UIWindow window)
        {
            base.WillMoveToWindow(window);
            // Runs on every window change, including when the cell leaves a window.
            HideReorderControl();
        }

        public override void AwakeFromNib()
        {
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<EditMarketOnWatchlistTableViewCell, EditMarketOnWatchlistViewModelItem>();
                // The image comes from a URI through the ImageUri value converter.
                set.Bind(ReorderImageView).For(view => view.Image).To(viewModel => viewModel.ReorderImageURI).WithConversion("ImageUri");
                set.Bind(NameLabel).To(viewModel => viewModel.Name);
                set.Apply();

                ReorderImageView.ApplyReorderStyling();
                // Delete taps depend on this recognizer, and it only fires if user interaction is
                // enabled on the image view.
                DeleteImageView.AddGestureRecognizer(_tapGestureRecognizer = new UITapGestureRecognizer(TapDeleteRecognizer));
            });
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            // The horizontal shift is half of the cell width plus the container width, plus the
            // reorder image's left edge. A 375 point cell, a 40 point container and an image at x
            // 8 give (375 + 40) / 2 + 8 = 215.5 points to the right.
            ReorderControlContainerView.Transform = CoreGraphics.CGAffineTransform.MakeTranslation(((Frame.Width + ReorderControlContainerView.Frame.Width) / 2) + ReorderImageView.Frame.Left, 0);
        }

        #region Helpers

        private void HideReorderControl()
        {
            // this is a horrible hack to workaround a bug in iOS that was first observed in iOS 9. Basically, in some scenarios, the cell's editing control
            // which owns the reordering gesture recognizer becomes unparented. Therefore, we can't capture that scenario and prevent reordering of a cell
            // in certain situations (primarily when in edit mode while another cell is in the process of being reordered)
            foreach (var subView in Subviews)
            {
                // we're looking for a class called UITableViewCellReorderControl which can't be directly referenced in code
                var subViewTypeName = subView.Class.Name;
                // Substring match, so any subview whose class name contains this text is hidden
                // too.
                var isReorderControl = subViewTypeName.Contains("UITableViewCellReorderControl");
                if (isReorderControl) subView.Hidden = true;
            }
        }
        #endregion

        #region Event Handler Wrappers

        private void TapDeleteRecognizer()
        {
            // The delete button accessibility identifier constant is passed as the command
            // parameter.
            DeleteCommand?.Execute(TileConstants.TileViewDeleteButtonAccessibilityIdentifier);
        }

        #endregion

        #region Outlets

        [Outlet]
        private UIView BackgroundView { get; set; }

        [Outlet]
        private UIImageView DeleteImageView { get; set; }

        [Outlet]
        private UILabel NameLabel { get; set; }

        [Outlet]
        private UIView ReorderControlContainerView { get; set; }

        [Outlet]
        private UIImageView ReorderImageView { get; set; }

        /// <summary>
        /// Disposes and nulls each of the five outlets that is still set.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (BackgroundView != null)
            {
                BackgroundView.Dispose();
                BackgroundView = null;
            }

            if (DeleteImageView != null)
            {
                DeleteImageView.Dispose();
                DeleteImageView = null;
            }

            if (NameLabel != null)
            {
                NameLabel.Dispose();
                NameLabel = null;
            }

            if (ReorderControlContainerView != null)
            {
                ReorderControlContainerView.Dispose();
                ReorderControlContainerView = null;
            }

            if (ReorderImageView != null)
            {
                ReorderImageView.Dispose();
                ReorderImageView = null;
            }
        }

        #endregion
    }
}
