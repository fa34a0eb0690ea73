/*
 * Reorderable option row for the client financial overview. Once the cell has a data context, it
 * styles its container and label, then binds the label text, a dashed-border flag and row
 * visibility to a ClientFinancialOverviewOptionsViewModelItem. The HasDashedBorder setter builds a
 * CAShapeLayer on the container, and LayoutSubviews resizes that layer on every layout pass.
 * AddSubview puts a custom image inside the table's native reorder control. A long press, attached
 * through WillDisplay, darkens the background while it is held.
 */
#region

using System;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

#endregion

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.ClientFinancialOverview
{
    [Register("ClientFinancialOverviewOptionViewCell")]
    public class ClientFinancialOverviewOptionViewCell : MvxTableViewCell
    {
        #region Constants, Constructors, Statics and Fields

        private const int DashGap = 2;
        private const int DashWidth = 8;
        private const int ImageWidth = 22;
        private const int ImageHeight = 16;
        private const int ContainerBorderWidth = 1;
        private const int ContainerCornerRadius = 4;
        /// <summary>
        /// Total inset subtracted from width and height; together with the 1.5 origin offset in
        /// SetBorderFrame, it leaves 1.5 points free on each side.
        /// </summary>
        private const int BorderFrameWidthAdjustment = 3;
        private const float DefaultViewAlpha = 1f;
        private const float ViewAlphaWhileDragging = 0.5f;
        private const float HalfMultiplier = 0.5f;
        private const string ReorderControlClassName = "UITableViewCellReorderControl";

        public static readonly NSString Key = new NSString("ClientFinancialOverviewOptionViewCell");
        public static readonly UINib Nib;

        private bool _hasDashedBorder;

        /// <summary>
        /// Image placed inside the first reorder control seen; once this is set, later reorder
        /// controls are left as the table supplies them.
        /// </summary>
        private UIImageView _replacedImageView;

        #endregion

        static ClientFinancialOverviewOptionViewCell()
        {
            Nib = UINib.FromName("ClientFinancialOverviewOptionViewCell", NSBundle.MainBundle);
        }

        protected ClientFinancialOverviewOptionViewCell(IntPtr handle)
            : base(handle)
        {
        }

        #region Properties

        /// <summary>
        /// Write-only, and set through the binding on IsNewMarketViewModelItem. True rebuilds the
        /// border layer every time; false only stores the flag and leaves any existing layer in
        /// place.
        /// </summary>
        public bool HasDashedBorder
        {
            set
            {
                _hasDashedBorder = value;
                // only create the border when needed as it can be quite CPU intensive
                if (_hasDashedBorder) CreateBorder();
            }
        }

        private CAShapeLayer Border { set; get; }

        #endregion

        public override void AwakeFromNib()
        {
            // Styling runs before binding so that the false default StyleViews writes to the flag
            // cannot overwrite a value the binding has just set.
            this.DelayBind(() =>
            {
                StyleViews();
                Bind();
            });
        }

        /// <summary>
        /// Adds a fresh long-press recognizer on every call; nothing in this class calls it, so the
        /// owner of the cell decides when.
        /// </summary>
        public void WillDisplay()
        {
            var lpgr = new UILongPressGestureRecognizer(OnLongPressGestureRecognized);
            AddGestureRecognizer(lpgr);
        }

        public override void AddSubview(UIView view)
        {
            base.AddSubview(view);

            // Only the first reorder control is replaced. The match here is on the exact native class
            // name.
            if (_replacedImageView != null || view.Class.Name != ReorderControlClassName) return;

            _replacedImageView = new UIImageView(new CGRect(0, 0, ImageWidth, ImageHeight));
            _replacedImageView.ApplyReorderStyling();

            // replace the reorder control view, with our reorder image
            NSLayoutConstraint.DeactivateConstraints(view.Constraints);
            // The reorder control itself stays in the hierarchy, so reordering still goes through
            // it; only its own constraints are turned off and the image is laid over it.
            view.AddSubview(_replacedImageView);
            view.AddConstraints(_replacedImageView.WithSameCenterYAs(view));
            view.AddConstraints(_replacedImageView.WithSameCenterXAs(view));
            // Fixed at the 22 by 16 size of the frame created above, and centred on both axes
            // within the control.
            view.AddConstraints(_replacedImageView.WithSize(_replacedImageView.Frame.Size));
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            // Keeps the dashed path matched to the cell's current size after each layout pass.
            SetBorderFrame();
        }

        #region Private Methods

        private void StyleViews()
        {
            // base container
            Container.ApplyStyling();
            Container.AccessibilityIdentifier = "BaseContainer";

            // dashed border
            Container.BackgroundColor = UIColor.Clear;
            // Clips the border sublayer to the container's bounds.
            Container.Layer.MasksToBounds = true;

            Container.AccessibilityIdentifier = "BaseContainer";
            Container.AccessibilityValue = "clientficdashedborder";

            RootContainerHeightConstraint.Constant = ClientFinancialOverviewConstants.MainContainerHeight;

            // option label
            OptionLabel.ApplyStyling();

            _hasDashedBorder = false;

            // create a translucent effect instead of using UIView.Alpha, so that the reorder control is not affected
            BackgroundColor = UIColor.Black.ColorWithAlpha(0);
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<ClientFinancialOverviewOptionViewCell, ClientFinancialOverviewOptionsViewModelItem>();
            set.Bind(OptionLabel).To(viewModel => viewModel.LabelText);
            set.Bind(this).For("HasDashedBorder").To(viewModel => viewModel.IsNewMarketViewModelItem);
            // Hiding only Container leaves the cell and its reorder control in the table when
            // HiddenRow is true.
            set.Bind(Container).For(view => view.Hidden).To(viewModel => viewModel.HiddenRow);
            set.Apply();
        }

        private void OnLongPressGestureRecognized(UILongPressGestureRecognizer recognizer)
        {
            // Only Began and Ended change anything; every other state, Cancelled and Failed
            // included, is ignored.
            switch (recognizer.State)
            {
                case UIGestureRecognizerState.Possible:
                    break;
                case UIGestureRecognizerState.Began:
                    DraggingStarted();
                    break;
                case UIGestureRecognizerState.Changed:
                    break;
                case UIGestureRecognizerState.Ended:
                    DraggingEnded();
                    break;
                case UIGestureRecognizerState.Cancelled:
                    break;
                case UIGestureRecognizerState.Failed:
                    break;
                default:
                    break;
            }
        }

        private void DraggingStarted()
        {
            // ViewAlphaWhileDragging gives black at 0.5 alpha for as long as the press is held.
            BackgroundColor = UIColor.Black.ColorWithAlpha(ViewAlphaWhileDragging);
        }

        private void DraggingEnded()
        {
            // The colour is set back to the fully transparent black used in StyleViews.
            BackgroundColor = UIColor.Black.ColorWithAlpha(0);
        }

        private void CreateBorder()
        {
            // Removing the old layer first keeps repeated true settings from stacking several
            // borders.
            Border?.RemoveFromSuperLayer();
            Border = new CAShapeLayer();
            Border.StrokeColor = ColorPalette.MarketFinancialButtonBorderColour.CGColor;
            // Dashes of 8 points followed by gaps of 2 points.
            Border.LineDashPattern = new[] { NSNumber.FromInt32(DashWidth), NSNumber.FromInt32(DashGap) };
            // No fill, so only the dashed stroke is drawn over the clear container.
            Border.FillColor = null;
            Container.Layer.AddSublayer(Border);

            // Sized at once, because layout may already have run before the flag turned true.
            SetBorderFrame();
        }

        private void SetBorderFrame()
        {
            // Cells without a dashed border never create the layer, so their layout passes stop
            // here.
            if (Border == null) return;

            // The rect comes from the cell's Frame, not the container's. A 320 by 60 cell gives a
            // path starting at (1.5, 1.5) that is 317 by 57, ending 1.5 points short of each edge.
            Border.Path = UIBezierPath.FromRect(new CGRect(1.5, 1.5, Frame.Width - BorderFrameWidthAdjustment, Frame.Height - BorderFrameWidthAdjustment)).CGPath;
        }
        #endregion

        #region Outlets

        [Outlet]
        private UIView Container { get; set; }

        [Outlet]
        private CiLabel OptionLabel { get; set; }

        [Outlet]
        private NSLayoutConstraint RootContainerHeightConstraint { get; set; }

        private void ReleaseDesignerOutlets()
        {
            if (Container != null)
            {
                Container.Dispose();
                Container = null;
            }

            if (OptionLabel != null)
            {
                OptionLabel.Dispose();
                OptionLabel = null;
            }

            if (RootContainerHeightConstraint != null)
            {
                RootContainerHeightConstraint.Dispose();
                RootContainerHeightConstraint = null;
            }
        }

        #endregion
    }
}
