/*
 * Shows the market status text and a tinted icon over a background, all loaded from the
 * MarketStatusView XIB. Each bindable setter stores its value and then reruns the parts it
 * affects: SetText for the label, SetIcon for the icon width and ApplyStyle for the colors.
 * ApplyStyle picks a theme from the style and builds CurrentScheme. SetColors, SetIcon and
 * SetDimensions all read CurrentScheme, so ApplyStyle has to run before any of them.
 */
using System;
using System.ComponentModel;

using Foundation;
using ObjCRuntime;
using UIKit;
using CoreGraphics;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Core.PresentationObjects;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Domain.Enums;
using System.Drawing;
using FenvaRex.Mobile.Core.Schemes.Infos.MarketStatus;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("MarketStatusView"), DesignTimeVisible(true)]
    public class MarketStatusView : MvxView, UILibrary.ICiViewBase, FenvaRex.Mobile.Core.Spotlight.ISpotlightPOHolder
    {
        /// <summary>
        /// A property initializer runs before any constructor body, so the repository is already
        /// there when Initialize applies the first style.
        /// </summary>
        public IThemeRepository ThemeRepository { get; } = FenvaRex.Mobile.Core.AppServices.Resolve<IThemeRepository>();

        private MarketStatusSummary _marketStatusSummary;

        private string _imageName;

        private IMarketStatusHolder _dataContext;

        /// <summary>
        /// Custom is resolved each time ApplyStyle runs: it becomes Spotlight when a spotlight
        /// object is set and Grey otherwise.
        /// </summary>
        private MarketStatusStyle _marketStatusStyle = MarketStatusStyle.Custom;

        private ISpotlightPO _spotlightPO;

        public MarketStatusView(RectangleF bounds) : base(bounds)
        {
            Initialize();
        }

        public MarketStatusView(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        public ISpotlightPO SpotlightPO
        {
            set
            {
                _spotlightPO = value;
                // The style is applied first because SetIcon reads the CurrentScheme that
                // ApplyStyle builds, and a spotlight object can turn a Custom style into
                // Spotlight.
                ApplyStyle();
                SetIcon();
            }
        }

        public MarketStatusStyle MarketStatusStyle
        {
            set
            {
                _marketStatusStyle = value;

                // Only this setter animates the color change; the other setters apply colors at
                // once.
                ApplyStyle(true); // animate
            }
        }

        public IMarketStatusHolder MarketStatusHolder
        {
            set
            {
                _dataContext = value;
                SetText();
                ApplyStyle();
            }
        }

        public MarketStatusSummary MarketStatusSummary
        {
            set
            {
                _marketStatusSummary = value;
                SetIcon();
                ApplyStyle();
            }
        }

        public string ImageName
        {
            set
            {
                _imageName = value;
                SetIcon();
                ApplyStyle();
            }
        }

        public MarketStatusScheme CurrentScheme { get; private set; }

        public void SetColors()
        {
            BackgroundView.BackgroundColor = CurrentScheme.BackgroundView.BackgroundColor;
            MarketStatusLabel.TextColor = CurrentScheme.Label.LabelColor;

            // The scheme's image takes priority over ImageName, and template rendering makes the
            // icon take the tint color. If no image loads from the bundle, the icon keeps its
            // previous image and tint.
            var imageToDraw = UIImage.FromBundle(CurrentScheme.Image == null ? _imageName : CurrentScheme.Image)?.ImageWithRenderingMode(UIImageRenderingMode.AlwaysTemplate);
            if (imageToDraw != null)
            {
                MarketStatusIcon.TintColor = CurrentScheme.ImageTintColor.ToUiColor();
                MarketStatusIcon.Image = imageToDraw;
            }
        }

        public void ApplyStyle(bool animate = false)
        {
            var style = _marketStatusStyle;

            // use custom style defined in XIB file, which is GREY
            if (_marketStatusStyle == MarketStatusStyle.Custom)
            {
                // For example, Custom with no spotlight object becomes Grey and uses the
                // closed-market theme; with a spotlight object it uses the spotlight theme.
                style = _spotlightPO != null ? MarketStatusStyle.Spotlight : MarketStatusStyle.Grey;
            }

            // The closed-market theme is the default, so Unknown and any style without a case keep
            // it.
            var theme = ThemeRepository.GetPricingClosedMarketStatusBarTheme();

            switch (style)
            {
                case MarketStatusStyle.Unknown:
                    break;
                case MarketStatusStyle.Red:
                    theme = ThemeRepository.GetPricingOpenMarketStatusBarTheme();
                    break;
                case MarketStatusStyle.Spotlight:
                    theme = ThemeRepository.GetPricingSpotlightMarketStatusBarTheme();
                    break;
                case MarketStatusStyle.Orange:
                    theme = ThemeRepository.GetPricingChargingMarketStatusBarTheme();
                    break;
                case MarketStatusStyle.Grey:
                    theme = ThemeRepository.GetPricingClosedMarketStatusBarTheme();
                    break;
            }

            CurrentScheme = new MarketStatusScheme(theme);

            if (animate)
            {
                UIView.Animate(0.5, SetColors);
            }
            else
            {
                SetColors();
            }
        }

        private void Initialize()
        {
            // Gives SetText a holder to read MarketStatus from before any holder is bound.
            _dataContext = new FenvaRex.Mobile.Core.PresentationObjects.MarketStatusHolder();

            // The outlets exist only after the XIB loads, and SetDimensions reads the
            // CurrentScheme built by ApplyStyle, so these steps must run in this order.
            XibLoad();
            ApplyStyle();
            SetDimensions();
            SetText();
        }

        private void XibLoad()
        {
            // Loading with this view as the owner connects the outlet properties below. The first
            // top-level object in the nib is then added so that it fills this view.
            NSArray nibContents = NSBundle.MainBundle.LoadNib("MarketStatusView", this, null);
            NSObject nibView = Runtime.GetNSObject(nibContents.ValueAt(0));
            this.AddSubviewFillParent((UIView)nibView);
            Bind();
        }

        private void Bind()
        { }

        private void SetDimensions()
        {
            nfloat constant = 0;

            // An icon height with no case leaves the constant at 0.
            switch (CurrentScheme.Icon.Height)
            {
                case IconHeight.ExtraSmall:
                    constant = ControlHelpers.MarketStatusView.EXTRA_SMALL_ICON_HEIGHT;
                    break;
                case IconHeight.Small:
                    constant = ControlHelpers.MarketStatusView.SMALL_ICON_HEIGHT;
                    break;
                case IconHeight.Medium:
                    constant = ControlHelpers.MarketStatusView.MEDIUM_ICON_HEIGHT;
                    break;
                case IconHeight.Large:
                    constant = ControlHelpers.MarketStatusView.LARGE_ICON_HEIGHT;
                    break;
                case IconHeight.ExtraLarge:
                    constant = ControlHelpers.MarketStatusView.EXTRA_LARGE_ICON_HEIGHT;
                    break;
            }

            IconHeightConstraint.Constant = constant;
        }

        private void SetIcon()
        {
            var constraint = IconWidthConstraint;

            if (CurrentScheme.Icon.Icon == Icon.None)
            {
                // A zero width collapses the icon when the scheme has none; the height constraint
                // stays as it is.
                constraint.Constant = 0;
                return;
            }

            constraint.Constant = CurrentScheme.Icon.Width == IconWidth.Normal ? ControlHelpers.MarketStatusView.NORMAL_ICON_WIDTH : ControlHelpers.MarketStatusView.NARROW_ICON_WIDTH;
        }

        private void SetText()
        {
            MarketStatusLabel.TextTransform = FenvaRex.Mobile.iOS.Core.Enums.UiLibrary.CiLabel.TextTransform.Normal;

            // The holder's status text is shown first. Without it the spotlight title is shown,
            // and without that the label is emptied.
            if (_dataContext.MarketStatus != null)
            {
                MarketStatusLabel.Text = _dataContext.MarketStatus.Status;
            }
            else
            {
                MarketStatusLabel.Text = _spotlightPO != null ? _spotlightPO.Title : string.Empty;
            }
        }

        #region Outlets

        #region Private

        [Outlet]
        UIView BackgroundView { set; get; }

        [Outlet]
        NSLayoutConstraint IconHeightConstraint { set; get; }

        [Outlet]
        NSLayoutConstraint IconToBottomMarginConstraint { set; get; }

        [Outlet]
        NSLayoutConstraint IconToStartMarginConstraint { set; get; }

        [Outlet]
        NSLayoutConstraint IconToTopMarginConstraint { set; get; }

        [Outlet]
        NSLayoutConstraint IconWidthConstraint { set; get; }

        [Outlet]
        UIImageView MarketStatusIcon { set; get; }

        [Outlet]
        CiLabel MarketStatusLabel { set; get; }

        [Outlet]
        NSLayoutConstraint TextToEndMarginConstraint { set; get; }

        [Outlet]
        NSLayoutConstraint TextToIconMarginConstraint { set; get; }

        #endregion

        private void ReleaseDesignerOutlets()
        { }

        #endregion
    }
}
