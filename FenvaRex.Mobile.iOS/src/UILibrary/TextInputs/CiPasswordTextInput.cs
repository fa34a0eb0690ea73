/*
 * Makes the shared text field a password entry. The text starts hidden, and a reveal button added
 * on the first window move flips SecureTextEntry and its own selected image on each tap. The
 * button takes the text colour through SetColors and is re-placed at the right edge, vertically
 * centred, on every layout pass.
 */
using System;
using System.ComponentModel;
using FenvaRex.Mobile.Application.UiLibrary.Constants;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.iOS.Converters.Image;
using CoreGraphics;
using Foundation;
using UIKit;
using SOLRIRO.FenvaRex.Common.Domain;
using SOLRIRO.FenvaRex.Common.TextConverters;

namespace FenvaRex.Mobile.iOS.UILibrary.TextInputs
{
    [Register("CiPasswordTextInput")]
    [DesignTimeVisible(true)]
    public partial class CiPasswordTextInput : CiTextInput
    {
        private readonly string _defaultHidePasswordIcon;
        private readonly string _defaultShowPasswordIcon;
        private UIButton _showHideButton;
        private UIImage _hidePasswordImage;
        private UIImage _showPasswordImage;

        public UIImage HidePasswordImage
        {
            set => _hidePasswordImage = value;
        }
        
        public UIImage ShowPasswordImage
        {
            set => _showPasswordImage = value;
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            // With a 40-point frame height and a 24-point image, the button sits at y 8. Its right
            // edge is ButtonPadding in from the field's right edge.
            if (_showHideButton != null)
                _showHideButton.Frame = new CGRect(Frame.Width - (_showHideButton.CurrentImage.Size.Width + CiTextInputConstants.ButtonPadding), (Frame.Height - _showHideButton.CurrentImage.Size.Height) / 2, _showHideButton.CurrentImage.Size.Width, _showHideButton.CurrentImage.Size.Height);
        }
        
        public override void SetColors()
        {
            base.SetColors();
            UpdateShowHideButtonColor();
        }
        
        public override void WillMoveToWindow(UIWindow window)
        {
            base.WillMoveToWindow(window);

            // Only the first window move creates the button, so moving between windows does not
            // add another.
            if (_showHideButton == null)
                CreateRevealPasswordButton();
        }

        protected override void Initialize()
        {
            // Runs from the base constructors, before this type's constructor body.
            base.Initialize();
            SecureTextEntry = true;
            // Images given through the setters reach the button only if set before it is created
            // on the first window move.
            _hidePasswordImage = new ImageFromSvgConverter(true).ConvertValue(_defaultHidePasswordIcon, null);
            _showPasswordImage = new ImageFromSvgConverter(true).ConvertValue(_defaultShowPasswordIcon, null);
        }

        private void UpdateShowHideButtonColor()
        {
            // The null check matters because SetColors already runs during base Initialize, before
            // any button exists.
            if (_showHideButton != null)
                _showHideButton.TintColor = CurrentColorScheme.TextColor.ToNativeColor();
        }
        
        private void UpdateShowHide()
        {
            if (_showHideButton != null)
            {
                // Text is saved and written back around the SecureTextEntry change so the field
                // keeps the same contents.
                var currentPassword = Text;
                SecureTextEntry = !SecureTextEntry;
                // The tap handler is detached while the button changes and attached again, leaving
                // one subscription.
                _showHideButton.TouchUpInside -= ShowHideButtonOnTouchUpInside;
                UpdateShowHideButtonColor();
                // Selected shows the show-password image. The first tap makes the text visible and
                // selects the button; the next tap reverses both.
                _showHideButton.Selected = !_showHideButton.Selected;
                _showHideButton.TouchUpInside += ShowHideButtonOnTouchUpInside;
                Text = currentPassword;
            }
        }

        private void CreateRevealPasswordButton()
        {
            // Sized from the show image at first; SizeToFit then fits the button to its content.
            _showHideButton = new UIButton(new CGRect(Frame.Width - (_showPasswordImage.Size.Width + CiTextInputConstants.ButtonPadding), (Frame.Height - _showPasswordImage.Size.Height) / 2, _showPasswordImage.Size.Width, _showPasswordImage.Size.Height));
            _showHideButton.SetImage(_hidePasswordImage, UIControlState.Normal);
            _showHideButton.SetImage(_showPasswordImage, UIControlState.Selected);
            _showHideButton.SizeToFit();
            _showHideButton.TouchUpInside += ShowHideButtonOnTouchUpInside;

            AddSubview(_showHideButton);
        }

        private void ShowHideButtonOnTouchUpInside(object sender, EventArgs e)
        {
            UpdateShowHide();
        }
    }
}
