/*
 * Builds the stop-loss accordion row, which holds a profit-loss input and a pips decimal input.
 * The setter of IsTrailingStop and the SelectedIndex handler both go through UpdateFocus, which
 * opens the keyboard on the input that matches the stored mode. The _shouldUpdateFocus flag tells
 * the two paths apart.
 */
using System.ComponentModel;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.Shared.iOS.Utilities;
using FenvaRex.Mobile.UIControls;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.Accordion
{
    /// <inheritdoc />
    [Register("CiStopLossAccordionView")]
    [DesignTimeVisible(true)]
    public class CiStopLossAccordionView : CiAccordion
    {
        public static readonly UINib Nib;

        /// <summary>
        /// Decides which input UpdateFocus opens: true picks the pips input, false picks the
        /// profit-loss input.
        /// </summary>
        private bool _isTrailingStop;
        /// <summary>
        /// Only a SelectedIndex change sets this to true, and only the IsTrailingStop setter resets
        /// it.
        /// </summary>
        private bool _shouldUpdateFocus;

        /// <inheritdoc />
        public override UILabel TitleLabelBase { get; }

        /// <inheritdoc />
        public override UILabel SubTitleLabelBase { get; }

        /// <inheritdoc />
        public override UIView TopDividerView { get; }

        /// <inheritdoc />
        public override UIView BottomDividerView { get; }

        /// <inheritdoc />
        public override CiSwitch SwitchView { get; }

        /// <inheritdoc />
        public override Foundation.NSString Key { get; }

        public CiProfitLossTextInput ProfitLoss { get; }

        /// <summary>
        /// Clearing the flag before UpdateFocus means a mode set here opens no keyboard. For
        /// example, after a segment tap leaves the flag true, setting IsTrailingStop to true still
        /// keeps the keyboard closed.
        /// </summary>
        public bool IsTrailingStop
        {
            set
            {
                _isTrailingStop = value;
                _shouldUpdateFocus = false;
                UpdateFocus();
            }
        }

        /// <inheritdoc />
        public override void SetColors()
        {
        }

        /// <inheritdoc />
        public override void WillMoveToWindow(UIWindow window)
        {
        }

        /// <inheritdoc />
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
        }

        /// <inheritdoc />
        public override void SetConstraintsAccordingToSwitchPosition()
        {
        }

        /// <inheritdoc />
        protected override void OnSwitchStateChanged()
        {
        }

        /// <inheritdoc />
        protected override void Bind()
        {
        }

        /// <summary>
        /// Ignores every property except SelectedIndex. It raises the flag first, so the keyboard
        /// opens on the input for the mode last stored in _isTrailingStop.
        /// </summary>
        private void SegmentedControlOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SegmentedControl.SelectedIndex))
            {
                _shouldUpdateFocus = true;
                UpdateFocus();
            }
        }

        /// <summary>
        /// Acts only while _shouldUpdateFocus is set, so the result depends on which of the two
        /// callers ran last.
        /// </summary>
        private void UpdateFocus()
        {
            if (_shouldUpdateFocus)
            {
                if (_isTrailingStop)
                {
                    UtilityFunctions.OpenKeyboard(PipsDecimalTextInput);
                }
                else
                {
                    UtilityFunctions.OpenKeyboard(CiProfitLossTextInput);
                }
            }
        }

        /// <summary>
        /// Outlets are connected when the view loads from its nib. UpdateFocus needs
        /// CiProfitLossTextInput and PipsDecimalTextInput to be connected by then.
        /// </summary>
        [Outlet]
        private NSLayoutConstraint BottomConstraint { set; get; }

        [Outlet]
        private UIView BottomDivider { set; get; }

        [Outlet]
        private CiProfitLossTextInput CiProfitLossTextInput { set; get; }

        [Outlet]
        private UIView Container { set; get; }

        [Outlet]
        private NSLayoutConstraint DecimalTextInputBottomConstraint { set; get; }

        [Outlet]
        private UIView InfoView { set; get; }

        [Outlet]
        private CiDecimalTextInput PipsDecimalTextInput { set; get; }

        [Outlet]
        private NSLayoutConstraint ProfitLossInputBottomConstraint { set; get; }

        [Outlet]
        private CiSegmentedControlView SegmentedControl { set; get; }

        [Outlet]
        private UILabel SubtitleLabel { set; get; }

        [Outlet]
        private CiSwitch Switch { set; get; }

        [Outlet]
        private NSLayoutConstraint TitleBottomContainerConstraint { set; get; }

        [Outlet]
        private UILabel TitleLabel { set; get; }

        [Outlet]
        private NSLayoutConstraint TitleSubtitleMiddleConstraint { set; get; }

        [Outlet]
        private UIView TopDivider { set; get; }

        [Outlet]
        private CiProfitLossTextInput ViewToExpand { set; get; }

        [Outlet]
        private NSLayoutConstraint ViewToExpandHeightConstraint { set; get; }

        private void ReleaseDesignerOutlets()
        {
        }
    }
}
