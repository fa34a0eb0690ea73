/*
 * Shows a status label and icon whose colours, label style, image and text come from a scheme
 * chosen by style and state. Changing the style re-applies colours, label style and image but
 * leaves the text alone; changing the state updates only the text.
 */
using System;
using System.ComponentModel;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Schemes.SignalStatus;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls.SmartSignals
{
    [Register("SignalStatusView")]
    [DesignTimeVisible(true)]
    public class SignalStatusView : CiViewBase
    {
        #region Class Variables
        public static readonly UINib Nib;
        public static readonly NSString Key = new NSString("SignalStatusView");

        private SignalStatusViewStyle _signalStatusViewStyle;
        /// <summary>
        /// Together with _signalStatusViewStyle, this selects the scheme.
        /// </summary>
        private int _state;
        #endregion

        #region Life Cycle
        public SignalStatusView(System.Drawing.RectangleF bounds) : base(bounds)
        {
            Initialize();
        }

        public SignalStatusView(IntPtr handle) : base(handle)
        {
            Initialize();
        }
        #endregion

        #region Properties
        public SignalStatusViewStyle SignalStatusViewStyle
        {
            set
            {
                _signalStatusViewStyle = value;
                ApplyStyle();
            }
        }

        /// <summary>
        /// Only the label text changes here; colours and icon stay as the last ApplyStyle left
        /// them.
        /// </summary>
        public int State
        {
            set
            {
                _state = value;
                SetState();
            }
        }

        private SignalStatusViewScheme CurrentScheme => Style.ByState(_signalStatusViewStyle, _state);
        #endregion

        #region Methods
        public override void SetColors()
        {
            BackgroundColor = CurrentScheme.BackgroundColor.ToGlobalColor();
            StatusLabel.TextColor = CurrentScheme.TextColor.ToGlobalColor();
        }

        public override void ApplyStyle(bool animate = false)
        {
            SetColors();

            StatusLabel.SetStyle(CurrentScheme.StatusLabel);
            // Text colour is set again after SetStyle, so the label ends up with the scheme's
            // TextColor whatever colour the label style carries.
            StatusLabel.TextColor = CurrentScheme.TextColor.ToGlobalColor();

            // Image and text read Style.ByState directly, which returns the same scheme as
            // CurrentScheme.
            StatusIcon.Image = Style.ByState(_signalStatusViewStyle, _state).Image;
        }

        private void Initialize()
        {
            Bind();
            // SetColors runs here and again inside ApplyStyle. The label text stays unset until
            // State is assigned.
            SetColors();
            ApplyStyle();
        }

        /// <summary>
        /// Empty, so the first step of Initialize does nothing.
        /// </summary>
        private void Bind()
        {
        }

        private void SetState()
        {
            StatusLabel.Text = Style.ByState(_signalStatusViewStyle, _state).Text;
        }
        #endregion

        #region Designer References
        [Foundation.Outlet]
        private UIImageView StatusIcon { get; set; }

        [Foundation.Outlet]
        private CiLabel StatusLabel { get; set; }

        private void ReleaseDesignerOutlets()
        {
            StatusIcon = null;
            StatusLabel = null;
        }
        #endregion
    }
}
