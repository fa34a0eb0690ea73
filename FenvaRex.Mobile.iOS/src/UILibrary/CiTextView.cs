/*
 * A UITextView that takes its font, text colour and one height constraint from the label scheme
 * for the current LabelStyle. It resolves the theme repository through the Mvx container on each
 * access. Setting LabelStyle refreshes only the colours. The font and the constraint named
 * "LeftButtonHeight" change only when ApplyStyle runs. Every constructor calls Initialize.
 */
using FenvaRex.Mobile.Core.Schemes.Common;
using FenvaRex.Mobile.Core.Schemes.Labels;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Core.ViewModels.Base.UILibrary;
using CoreGraphics;
using Foundation;
using MvvmCross;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    [Register(nameof(CiTextView))]
    [DesignTimeVisible(true)]

    public partial class CiTextView : UITextView, ICiViewBase, ISpotlightPOHolder
    {
        private int _state;
        private LabelStyle _labelStyle;
        private ISpotlightPO _spotlightPO;

        public CiTextView() : base()
        {
            Initialize();
        }

        public CiTextView(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        public CiTextView(NSCoder coder) : base(coder)
        {
            Initialize();
        }

        public CiTextView(NSObjectFlag flag) : base(flag)
        {
            Initialize();
        }

        public CiTextView(CGRect frame) : base(frame)
        {
            Initialize();
        }

        public CiTextView(CGRect frame, NSTextContainer textContainer) : base(frame, textContainer)
        {
            Initialize();
        }

        /// <summary>
        /// Computed on each read, so once LabelStyle is set, every later font or layout read uses
        /// the new scheme.
        /// </summary>
        public LabelScheme CurrentScheme => ThemeRepository.GetCurrentScheme<LabelScheme, LabelStyle>(_labelStyle);

        public ISpotlightPO SpotlightPO
        {
            set { _spotlightPO = value; }
        }

        public LabelStyle LabelStyle
        {
            set
            {
                _labelStyle = value;

                // Only the colours update here. Call ApplyStyle afterwards for the font and the
                // constraint.
                SetColors();
            }
        }

        public int State
        {
            set => _state = value;
        }

        public IThemeRepository ThemeRepository => Mvx.Resolve<IThemeRepository>();

        public void SetColors()
        {
            UpdateTextColor();
        }

        public void ApplyStyle(bool animate = false)
        {
            // Layout runs before text style. The two are independent, so either can fail alone
            // only if the scheme read fails.
            SetLayoutStyle();
            SetTextStyle();
        }

        private void SetLayoutStyle()
        {
            //LeftButtonHeight.
            //Supporting iOS 9 Dev Preview 6
            NSLayoutConstraint LeftButtonHeight = null;
            // Any exception inside is swallowed, including a failed scheme read. In that case the
            // constraint keeps its previous constant.
            try
            {
                // Version strings that begin with "9" read this view's own constraints; all other
                // versions search the constraints that affect the vertical layout.
                if (UIDevice.CurrentDevice.SystemVersion.StartsWith("9"))
                    LeftButtonHeight = this.Constraints.Where(c => c.Identifier == "LeftButtonHeight").FirstOrDefault();
                else
                    LeftButtonHeight = this.ConstraintsAffectingLayout(UILayoutConstraintAxis.Vertical).Where(c => c.Identifier == "LeftButtonHeight").FirstOrDefault();

                // A scheme value of 0 or less leaves the constant as it was. A value of 44 sets it
                // to 44. If no constraint with that identifier is found, nothing changes.
                if (LeftButtonHeight != null && CurrentScheme.LeftButtonHeight > 0)
                    LeftButtonHeight.Constant = CurrentScheme.LeftButtonHeight;
            }
            catch
            {
            }
        }

        private void SetTextStyle()
        {
            SetFont();
        }

        private void SetFont()
        {
            // Uses NormalSize, together with the scheme's weight, style and italic flag.
            this.Font = Font.Get(ThemeRepository, CurrentScheme.FontName, CurrentScheme.NormalSize, CurrentScheme.FontWeight, CurrentScheme.FontStyle, CurrentScheme.Italic);
        }
    }
}
