/*
 * Watchlist management row with delete, edit and reorder images plus a name. Once it has a data
 * context, it attaches tap recognizers to the delete and edit images, binds visibility, images and
 * name to a ManageWatchlistViewModelItem, then styles the reorder image. Moving to a window hides
 * the table's native reorder control. Each layout pass shifts the custom reorder container by an
 * offset taken from the cell and container widths. Taps run DeleteCommand or EditCommand, both set
 * from outside the cell.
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
    [Register("ManageWatchlistTableViewCell")]
    public class ManageWatchlistTableViewCell : MvxTableViewCell
    {
        #region Constants, Constructors, Statics and Fields

        public static readonly NSString Key = new NSString("ManageWatchlistTableViewCell");
        public static readonly UINib Nib;

        /// <summary>
        /// Recognizers are stored here as well as attached to their image views.
        /// </summary>
        private UITapGestureRecognizer _deleteTapGestureRecognizer;
        private UITapGestureRecognizer _editTapGestureRecognizer;

        #endregion

        static ManageWatchlistTableViewCell()
        {
            Nib = UINib.FromName("ManageWatchlistTableViewCell", NSBundle.MainBundle);
        }

        protected ManageWatchlistTableViewCell(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Write-only; while it is null, a delete tap has no effect.
        /// </summary>
        public ICommand DeleteCommand { set; private get; }

        /// <summary>
        /// Write-only; while it is null, an edit tap has no effect.
        /// </summary>
        public ICommand EditCommand { set; private get; }

        public override void AwakeFromNib()
        {
            this.DelayBind(() =>
            {
                // Recognizers are attached inside the deferred block, so they exist only once a
                // data context has arrived.
                DeleteImageView.AddGestureRecognizer(_deleteTapGestureRecognizer = new UITapGestureRecognizer(TapDeleteRecognizer));
                EditImageView.AddGestureRecognizer(_editTapGestureRecognizer = new UITapGestureRecognizer(TapEditRecognizer));

                var set = this.CreateBindingSet<ManageWatchlistTableViewCell, ManageWatchlistViewModelItem>();
                // InvertedBool flips the flag, so the background shows only while
                // IsEditedWatchlist is true.
                set.Bind(BackgroundView).For(view => view.Hidden).To(viewModel => viewModel.IsEditedWatchlist).WithConversion("InvertedBool");
                // For a non-custom watchlist, IsCustomWatchlist false becomes Hidden true, which
                // hides the edit image and both separators beside it.
                set.Bind(EditImageView).For(view => view.Hidden).To(viewModel => viewModel.IsCustomWatchlist).WithConversion("InvertedBool");
                set.Bind(EditSeparatorLeftView).For(view => view.Hidden).To(viewModel => viewModel.IsCustomWatchlist).WithConversion("InvertedBool");
                set.Bind(EditSeparatorRightView).For(view => view.Hidden).To(viewModel => viewModel.IsCustomWatchlist).WithConversion("InvertedBool");
                // All three images are loaded from URIs through the ImageUri converter.
                set.Bind(ReorderImageView).For(view => view.Image).To(viewModel => viewModel.ReorderImageURI).WithConversion("ImageUri");
                set.Bind(DeleteImageView).For(view => view.Image).To(viewModel => viewModel.DeleteImageURI).WithConversion("ImageUri");
                set.Bind(EditImageView).For(view => view.Image).To(viewModel => viewModel.EditImageURI).WithConversion("ImageUri");
                set.Bind(NameLabel).To(viewModel => viewModel.Name);
                set.Apply();

                ReorderImageView.ApplyReorderStyling();
            });
        }

        public override void WillMoveToWindow(UIWindow window)
        {
            base.WillMoveToWindow(window);
            // Base call first; then the native reorder control is hidden on each window change,
            // removal included.
            HideReorderControl();
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            // Same offset as the watchlist market row. With a 320 point cell, a 44 point container
            // and the image's left edge at 10, the shift is (320 + 44) / 2 + 10 = 192 points to
            // the right.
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
                // Uses Contains rather than an exact name, so any subview whose class name
                // includes this text is hidden.
                var isReorderControl = subViewTypeName.Contains("UITableViewCellReorderControl");
                if (isReorderControl) subView.Hidden = true;
            }
        }
        #endregion

        #region Event Handler Wrappers

        private void TapDeleteRecognizer()
        {
            // Passes the delete button accessibility identifier as the command parameter.
            DeleteCommand?.Execute(TileConstants.TileViewDeleteButtonAccessibilityIdentifier);
        }

        private void TapEditRecognizer()
        {
            // Passes the edit button accessibility identifier as the command parameter.
            EditCommand?.Execute(TileConstants.TileViewEditButtonAccessibilityIdentifier);
        }
        #endregion

        #region Outlets

        [Outlet]
        private UIView BackgroundView { get; set; }

        [Outlet]
        private UIImageView DeleteImageView { get; set; }

        [Outlet]
        private UIImageView EditImageView { get; set; }

        [Outlet]
        private UIView EditSeparatorLeftView { get; set; }

        [Outlet]
        private UIView EditSeparatorRightView { get; set; }

        [Outlet]
        private UILabel NameLabel { get; set; }

        [Outlet]
        private UIView ReorderControlContainerView { get; set; }

        [Outlet]
        private UIImageView ReorderImageView { get; set; }

        /// <summary>
        /// Disposes and nulls each of the eight outlets that is still set.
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

            if (EditImageView != null)
            {
                EditImageView.Dispose();
                EditImageView = null;
            }

            if (EditSeparatorLeftView != null)
            {
                EditSeparatorLeftView.Dispose();
                EditSeparatorLeftView = null;
            }

            if (EditSeparatorRightView != null)
            {
                EditSeparatorRightView.Dispose();
                EditSeparatorRightView = null;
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
