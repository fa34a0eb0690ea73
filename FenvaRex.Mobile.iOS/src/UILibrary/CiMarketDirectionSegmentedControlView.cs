/*
 * Shows a buy/sell direction selector whose look is rebuilt on demand from the current theme. The
 * Type, SelectedDirection and SelectionMode setters only store values; nothing changes on screen
 * until ApplyStyle runs, which happens each time DataContext is set. ApplyStyle reads the theme
 * scheme, picks a style for the stored type, pushes selection state and colors into both direction
 * buttons, then sets accessibility data and label and border color sources. XibLoad fills the view
 * with its nib and rebuilds the spotlight data, and WillMoveToWindow gives a zero-height view a
 * height from Auto Layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.PresentationObjects.Extensions;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.Schemes.Selectors.CiView;
using FenvaRex.Mobile.Core.Schemes.Selectors.MarketDirectionSelector;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.iOS.UILibrary.Utils;
using FenvaRex.Domain.Enums;
using Foundation;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Ios.Binding.Views;
using ObjCRuntime;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    [Register("CiMarketDirectionSegmentedControlView")]
    public partial class CiMarketDirectionSegmentedControlView : MvxView, ICiViewBase, ISpotlightPOHolder, INotifyPropertyChanged, IComponent
    {
        /// <summary>
        /// XibLoad instantiates this nib and uses only its first top-level object as the content
        /// view.
        /// </summary>
        public static readonly UINib Nib = UINib.FromName("CiMarketDirectionSegmentedControlView", NSBundle.MainBundle);
        public static readonly NSString Key = new NSString("CiMarketDirectionSegmentedControlView");
        /// <summary>
        /// Read only by ApplyStyle, so a new value shows only after the next ApplyStyle call.
        /// </summary>
        private Direction _selectedDirection = Direction.buy;
        /// <summary>
        /// Picks both the style from GetStyle and, in SetColors, the label and border color
        /// sources: Primary gets its own sources, and any other type gets white.
        /// </summary>
        private MarketDirectionSegmentedControlType _type = MarketDirectionSegmentedControlType.Primary;
        /// <summary>
        /// SetInitialConstraints creates these four constraints but does not activate them;
        /// ActivateConstraints can turn them on later.
        /// </summary>
        private NSLayoutConstraint _bottomToBottomBarrierConstraint;
        private NSLayoutConstraint _bottomToSpreadValueLabelConstraint;
        private NSLayoutConstraint _bottomToMarketStatusContainerConstraint;
        private NSLayoutConstraint _buttonDividerViewWidthConstraint;
        private UIView _view;
        private ISpotlightPO _spotlightPO;

        private IMvxCommand _directionSelectedCommand;

        public IMvxCommand DirectionSelectedCommand
        {
            set { this._directionSelectedCommand = value; }
        }

        /// <summary>
        /// Starting with an empty delegate means raising Disposed never meets a null handler list.
        /// </summary>
        public event EventHandler Disposed = delegate {};
        public event PropertyChangedEventHandler PropertyChanged;

        public ISite Site { set; get; }
        /// <summary>
        /// Resolved from the IoC container on every access, so ApplyStyle and SetColors each
        /// resolve it again.
        /// </summary>
        public IThemeRepository ThemeRepository => Mvx.IoCProvider.Resolve<IThemeRepository>();

        public CiView BuySellSpotlightView { get; }

        public ISpotlightPO SpotlightPO
        {
            set => this._spotlightPO = value;
        }

        public CiMarketDirectionSegmentedControlView(RectangleF bounds) : base(bounds) { }

        public CiMarketDirectionSegmentedControlView(IntPtr handle) : base(handle) { }

        public CiMarketDirectionSegmentedControlView()
        {
        }

        public MarketDirectionSegmentedControlType Type
        {
            set => this._type = value;
        }

        public SelectionMode SelectionMode { set; get; }

        public override void WillMoveToWindow(UIWindow window)
        {
            // Only a frame with zero height is resized; any frame that already has a height is
            // left alone.
            if (this.Frame.Height == 0)
            {
                // Width is held at Required priority and height at DefaultLow, so the height can
                // shrink to the smallest size the constraints allow.
                var expandedSize = this.SystemLayoutSizeFittingSize(UIView.UILayoutFittingCompressedSize,
                    UILayoutPriority.Required, UILayoutPriority.DefaultLow);
                this.Frame = new RectangleF(0, 0, (float) expandedSize.Width, (float) expandedSize.Height);
            }
        }

        /// <summary>
        /// Because this is declared with new rather than as an override, ApplyStyle runs only when
        /// the setter is reached through this type; setting DataContext through a base-class
        /// reference skips the restyle.
        /// </summary>
        public new object DataContext
        {
            set
            {
                base.DataContext = value;
                this.ApplyStyle();
            }
        }

        public Direction SelectedDirection
        {
            set => this._selectedDirection = value;
        }

        public void ApplyStyle(bool animate = false)
        {
            var scheme = this.ThemeRepository.ReadCurrentScheme<ICiMarketDirectionSegmentedControlScheme>();
            var styleResult = CiMarketDirectionSegmentedControlScheme.GetStyle(scheme, this._type);

            // Shared by both buttons so they get the same colors and only their selected state
            // differs.
            void ApplyButtonSchemeForDirection(CiDirectionButton button, Direction direction)
            {
                button.SelectionMode = this.SelectionMode;
                // Each button compares its own direction with the stored one, so exactly one of
                // the two is selected.
                button.IsSelected = _selectedDirection == direction;
                button.SelectedDirection = _selectedDirection;
                button.SelectedBackgroundColor = styleResult.ButtonSelectedBackgroundColor;
                button.NormalBackgroundColor = scheme.BackgroundColor;
                button.ApplyScheme();
            }
            
            ApplyButtonSchemeForDirection(this.BuyButton, Direction.buy);
            ApplyButtonSchemeForDirection(this.SellButton, Direction.sell);
            
            this.SetAccessibilityLabels(styleResult);
            this.SetAccessibilityIdentifiers();

            // Gives the view scheme the control's background color for both its normal and
            // selected states, so selection does not change that background.
            var viewScheme = this.ThemeRepository.ReadCurrentScheme<ICiViewScheme>();
            viewScheme.BackgroundColor = scheme.BackgroundColor;
            viewScheme.SelectedBackgroundColor = scheme.BackgroundColor;

            this.SetColors();

            // Only the layout pass is animated, over 0.1 seconds; the style values above are set
            // before the animation starts.
            if (animate) UIView.Animate(0.1f, () => this.LayoutIfNeeded());
            AccessibilityUtils.SetOverAllNativeId(this, UIAccessibilityTrait.Button);
        }

        public void SetColors()
        {
            var scheme = ThemeRepository.ReadCurrentScheme<ICiSegmentedControlButtonScheme>();

            // Sets color sources, not colors: buy and sell values use fixed primary sources
            // whatever the type.
            this.BuyValue.SourceOfColor = ColorSourceMap.BuyPrimaryColor;
            this.SellValue.SourceOfColor = ColorSourceMap.SellPrimaryColor;
            this.SpreadValueLabel.SourceOfColor = this._type == MarketDirectionSegmentedControlType.Primary ? ColorSourceMap.VeryLightGreyTransparentColor : ColorSourceMap.WhiteColor;
            this.BuySellViewContainer.SourceOfBorderColor = this._type == MarketDirectionSegmentedControlType.Primary ? ColorSourceMap.DarkLargeBorderColor : ColorSourceMap.WhiteColor;

        }

        public override void WillMoveToSuperview(UIView newsuper)
        {
            base.WillMoveToSuperview(newsuper);
            // PropertyChanged for Hidden is raised only when the view is added to a superview, not
            // when it is removed, so listeners can read Hidden again.
            if (newsuper != null) this.OnPropertyChanged(nameof(Hidden));
        }

        /// <summary>
        /// With CallerMemberName, a caller that passes no name sends its own member name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] String propertyName = null) => this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        private void XibLoad()
        {
            this._view = (UIView) Nib.Instantiate(null, null)[0];
            this.AddSubview(this._view);
            this._view.TranslatesAutoresizingMaskIntoConstraints = false;
            // Pins the nib's root view to all four edges with zero margins, so it always fills
            // this view.
            this.AddConstraints(NSLayoutConstraint.FromVisualFormat("H:|-0-[_view]-0-|", NSLayoutFormatOptions.DirectionLeftToRight, new NSDictionary(), NSDictionary.FromObjectsAndKeys(new NSObject[] {_view}, new NSObject[] {new NSString("_view")})));
            this.AddConstraints(NSLayoutConstraint.FromVisualFormat("V:|-0-[_view]-0-|", NSLayoutFormatOptions.DirectionLeftToRight, new NSDictionary(), NSDictionary.FromObjectsAndKeys(new NSObject[] {_view}, new NSObject[] {new NSString("_view")})));
            this.TranslatesAutoresizingMaskIntoConstraints = false;

            // Keeps the existing display names but uses the component ID from the assigned
            // SpotlightPO when one was set, and the current ID otherwise; the current SpotlightPO
            // must not be null.
            this.BuySellSpotlightView.SpotlightPO = new SpotlightPO(_spotlightPO?.ComponentID ?? this.BuySellSpotlightView.SpotlightPO.ComponentID, this.BuySellSpotlightView.SpotlightPO.SectionDisplayName, this.BuySellSpotlightView.SpotlightPO.ComponentDisplayName);
        }

        private void Initialize()
        {
        }

        private void SetInitialConstraints()
        {
            // The -5 constant places the spread label's bottom 5 points above this view's bottom.
            this._bottomToSpreadValueLabelConstraint = this.SpreadValueLabel.BottomAnchor.ConstraintEqualTo(this.BottomAnchor, -5f);

            this._bottomToBottomBarrierConstraint = this.BottomBarrier.BottomAnchor.ConstraintEqualTo(this.BottomAnchor);
            this._bottomToMarketStatusContainerConstraint = this.MarketStatusContainer.BottomAnchor.ConstraintEqualTo(this.BottomAnchor);
            // Keeps the divider between the buttons at a fixed width of 1 point.
            this._buttonDividerViewWidthConstraint = this.ButtonDividerView.WidthAnchor.ConstraintEqualTo(1);
        }

        private void SetAccessibilityIdentifiers()
        {
            this.BuyButton.AccessibilityIdentifier = AccessibilityId.uI_library_market_direction_selector_component_buy_digit_button;
            this.SellButton.AccessibilityIdentifier = AccessibilityId.uI_library_market_direction_selector_component_sell_digit_button;
        }
        private void ActivateConstraints(params NSLayoutConstraint[] constraints)
        {
            // Only constraints that are not yet active are passed on; if every one is already
            // active, an empty array is passed.
            var notActiveConstraints = constraints.Where(p => !p.Active).ToArray();
            NSLayoutConstraint.ActivateConstraints(notActiveConstraints);
        }
    }
}
