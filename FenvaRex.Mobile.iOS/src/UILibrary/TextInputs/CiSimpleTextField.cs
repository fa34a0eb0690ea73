/*
 * Provides a lighter themed text field whose text styling, side views, colours and underline come
 * from a SimpleTextFieldScheme. The scheme is looked up by an integer style state and a style.
 * Every constructor adds an underline layer and applies the text style, and the underline is
 * redrawn to the field's width on each layout pass. On focus the field can replace the app-wide
 * edit menu with cut, copy and paste items, and hit-testing is limited to its first subview once
 * it has any.
 */
using System;
using System.ComponentModel;
using FenvaRex.Mobile.Application.UiLibrary.Constants;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Enums.UILibrary.TextInput;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Schemes.SimpleTextField;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.iOS.Layers;
using FenvaRex.Mobile.Libs.Miscellaneous.Localization;
using CoreGraphics;
using Foundation;
using MvvmCross;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.TextInputs
{
    /// <summary>
    /// Setting StyleState or SimpleTextFieldStyle only stores the value. ApplyStyle or SetColors
    /// must run afterwards for the field to change, because CurrentScheme is looked up again on
    /// each access.
    /// </summary>
    [Register("CiSimpleTextField")]
    [DesignTimeVisible(true)]
    public class CiSimpleTextField : UITextField, ICiViewBase, ISpotlightPOHolder
    {
        private int _styleState;
        private UnderlineLayer _underline;
        private SimpleTextFieldStyle _simpleTextFieldStyle;
        private bool _isActionMenuBarAvailable;
        private ISpotlightPO _spotlightPO;

        public CiSimpleTextField()
        {
            InitializeViews();
        }

        public CiSimpleTextField(NSCoder coder) : base(coder)
        {
            InitializeViews();
        }

        public CiSimpleTextField(CGRect frame) : base(frame)
        {
            InitializeViews();
        }

        protected CiSimpleTextField(NSObjectFlag t) : base(t)
        {
            InitializeViews();
        }

        protected CiSimpleTextField(IntPtr handle) : base(handle)
        {
            InitializeViews();
        }

        /// <summary>
        /// Looked up from the repository on every access, using the stored state and style.
        /// </summary>
        public SimpleTextFieldScheme CurrentScheme => ThemeRepository.GetSimpleTextFieldSchemeForState(_styleState, _simpleTextFieldStyle);
        public IThemeRepository ThemeRepository => Mvx.IoCProvider.Resolve<IThemeRepository>();

        public bool IsActionMenuBarAvailable
        {
            set => _isActionMenuBarAvailable = value;
        }
        
        public SimpleTextFieldStyle SimpleTextFieldStyle
        {
            set => _simpleTextFieldStyle = value;
        }
        
        public int StyleState
        {
            set => _styleState = value;
        }
        
        public ISpotlightPO SpotlightPO
        {
            set => _spotlightPO = value;
        }

        public void ApplyStyle(bool animate = false)
        {
            SetTextStyle();
            InvalidateIntrinsicContentSize();
        }

        public void SetColors()
        {
            TextColor = CurrentScheme.TextInputColorScheme.TextColor.ToNativeColor();
            BackgroundColor = CurrentScheme.TextInputColorScheme.BackgroundColor.ToNativeColor();
            Font = CurrentScheme.Font;
            // Custom accessibility actions are cleared on each colour pass.
            AccessibilityCustomActions = null;

            // The underline colour is set only when no spotlight PO is assigned; otherwise the
            // existing colour is left.
            if(_spotlightPO == default(ISpotlightPO))
                _underline.SetColor(CurrentScheme.TextInputColorScheme.LineColor.ToNativeColor().CGColor);
        }

        /// <summary>
        /// Call base in order to ensure keyboard behavior is in place
        /// </summary>
        public override bool BecomeFirstResponder()
        {
            bool result;
            // With the action menu bar available, the base result is returned as is and the shared
            // menu is not touched.
            if (_isActionMenuBarAvailable)
                return result = true && base.BecomeFirstResponder();

            result = base.BecomeFirstResponder();

            // The shared menu controller is app-wide, so clearing or setting its items here
            // affects every view that shows the edit menu afterwards.
            UIMenuController.SharedMenuController.MenuItems = null;
            if (_spotlightPO == default(ISpotlightPO))
            {
                // Items carry localised titles and the standard cut:, copy: and paste: selectors.
                // They are added only when no spotlight PO is assigned.
                var cutMenuItem = new UIMenuItem(AppResources.Cut, new ObjCRuntime.Selector("cut:"));
                var copyMenuItem = new UIMenuItem(AppResources.Copy, new ObjCRuntime.Selector("copy:"));
                var pasteMenuItem = new UIMenuItem(AppResources.Paste, new ObjCRuntime.Selector("paste:"));

                UIMenuController.SharedMenuController.MenuItems = new UIMenuItem[] { cutMenuItem, copyMenuItem, pasteMenuItem };
            }

            return result;
        }

        /// <summary>
        /// BlockRect properties to avoid issues while identifying the element since it contains two views
        /// </summary>
        public override bool PointInside(CGPoint point, UIEvent uievent)
        {
            // With no subviews the default test applies. Otherwise only points inside the first
            // subview's frame count as inside.
            if (Subviews.Length == 0)
                return base.PointInside(point, uievent);
            return Subviews[0].Frame.Contains(point);
        }

        public override void LayoutSubviews()
        {
            // Redraws the underline to the current width on every layout pass, after base layout.
            base.LayoutSubviews();
            // The line colour is read from the current scheme at each draw, so a state change
            // shows on the next layout.
            _underline.DrawLayer(Frame.Width, CurrentScheme.TextInputColorScheme.LineColor.ToNativeColor().CGColor);
        }

        private void InitializeViews()
        {
            // The underline layer is created in every constructor, so LayoutSubviews and SetColors
            // use it without a null check.
            Enabled = true;
            UserInteractionEnabled = true;
            BorderStyle = UITextBorderStyle.None;
            
            _underline = new UnderlineLayer();
            Layer.AddSublayer(_underline);
            // Styles with the state and style held at construction, which are 0 and the enum's
            // default value.
            ApplyStyle();
        }

        private void SetTextStyle()
        {
            // The scheme's border style replaces the None set during initialisation.
            BorderStyle = CurrentScheme.TextInputStyle.BorderStyle;
            ClearButtonMode = CurrentScheme.TextInputStyle.ClearButtonMode;
            // Left and right views are taken from the scheme and shown according to its view
            // modes.
            LeftView = CurrentScheme.LeftView;
            LeftViewMode = CurrentScheme.TextInputStyle.LeftViewMode;
            RightView = CurrentScheme.RightView;
            RightViewMode = CurrentScheme.TextInputStyle.RightViewMode;
            Opaque = CurrentScheme.TextInputStyle.Opaque;
            KeyboardType = CurrentScheme.TextInputStyle.KeyboardType;
            ReturnKeyType = CurrentScheme.TextInputStyle.ReturnKeyType;
            TextAlignment = CurrentScheme.TextInputStyle.TextAlignment;
        }
    }
}
