/*
 * Sets up a segmented control whose button layout depends on its type and whose appearance follows
 * an enabled flag. Setting Type stores the value and rebuilds the button constraints right away.
 * Each rebuild first sets the button size to 66 by 20 and then uses one layout for equal widths or
 * another for text-based widths. Enabled changes the container's opacity and the button colors.
 */
using System;
using System.ComponentModel;
using System.Linq;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Schemes.Selectors.CiSegmentedControlview;
using FenvaRex.Mobile.iOS.UILibrary.Base;
using FenvaRex.Mobile.iOS.UILibrary.Utils;
using CoreGraphics;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    [Register("CiSegmentedControlView")]
    [DesignTimeVisible(true)]
    public class CiSegmentedControlView : CiSegmentedControlViewBase
    {
        private SegmentedControlType _type;

        public CiSegmentedControlView(IntPtr handle) : base(handle)
        {
        }

        public CiSegmentedControlView(NSCoder coder) : base(coder)
        {
        }

        public CiSegmentedControlView(CGRect frame) : base(frame)
        {
        }

        /// <summary>
        /// Setting Type re-runs SetConstraintsForButtons, so the type has to be set before any
        /// layout that depends on it.
        /// </summary>
        public SegmentedControlType Type
        {
            set
            {
                _type = value;
                SetConstraintsForButtons();
            }
        }

        public bool Enabled
        {
            set
            {
                if (value)
                {
                    // Re-enabling restores full opacity and gets each button's background and text
                    // color from the control type and that button's own enabled and selected
                    // state.
                    _container.AlphaValue = 1;
                    _buttons.ForEach(button =>
                    {
                        var scheme = SegmentedControlButtonScheme.GetStyle(_type, button.Enabled, button.Selected);
                        button.BackgroundColor = scheme.BackgroundColor;
                        button.TitleLabel.SourceOfColor = scheme.TextColor;
                    });
                }
                else
                {
                    // Disabling halves the opacity and clears the button backgrounds; the text
                    // colors are left as they were.
                    _container.AlphaValue = 0.5f;
                    _buttons.ForEach(button => button.BackgroundColor = UIColor.Clear);
                }
            }
        }

        protected override void SetConstraintsForButtons()
        {
            ButtonWidth = 66;
            ButtonHeight = 20;
            // A type with no matching case adds no button constraints, although the button size is
            // still set.
            switch (_type)
            {
                case SegmentedControlType.Equal:
                {
                    SetButtonConstraintsForEqualWidth();
                }
                    break;
                case SegmentedControlType.Single:
                {
                    SetButtonConstraintsForTextBasedWidth();
                }
                    break;
            }
        }

        protected override void SetConstraintsForContainer()
        {
            
        }

        private void SetButtonConstraintsForEqualWidth()
        {
            // Pins the right edge of the last button to the right edge of the container; this
            // needs at least one button, because Last fails on an empty list.
            NSLayoutConstraint rightOfStackViewConstraint = NSLayoutConstraint.Create(
                _buttons.Last(),
                NSLayoutAttribute.Right,
                NSLayoutRelation.Equal,
                _container,
                NSLayoutAttribute.Right,
                1.0f,
                0);

            ConstrainedView.AddConstraint(rightOfStackViewConstraint);
        }

        private void SetButtonConstraintsForTextBasedWidth()
        {
            // Passes the button with the longest text and the text padding to the base-class
            // helper.
            NfloatButtonEquals(_longestTextButton, TextPadding);
        }
    }
}
