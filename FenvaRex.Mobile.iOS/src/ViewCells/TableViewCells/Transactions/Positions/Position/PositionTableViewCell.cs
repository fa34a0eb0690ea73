/*
 * The full nib-backed position cell. It adds a take-profit and stop-loss row and a current-price
 * value to the views supplied to the base class. The nib loader fills the private outlet setters.
 * AwakeFromNib lets the base apply its label styles before this class makes four value labels
 * bold. Bind extends the base bindings with badge and take-profit/stop-loss bindings.
 * CreateTakeProfitAndStopLossConstraints registers the two layout constraints that the base class
 * toggles whenever that row is shown or hidden.
 */
using System;
using System.Collections.Generic;
using Foundation;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using UIKit;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.Utilities.Formatters;
using FenvaRex.Mobile.iOS.Constants.Fonts;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Extensions.Binding;
using FenvaRex.Mobile.iOS.Utilities;
using FenvaRex.Mobile.UITests.Backdoors.Controls;
using FenvaRex.Mobile.UITests.Backdoors.Contracts;
using FenvaRex.Mobile.UITests.Backdoors.Extensions;
using FenvaRex.Mobile.iOS.Shared.Controls;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Shared.Abstractions.Core.Application.Infrastructure.Interfaces.Formatters;
using FenvaRex.Mobile.Shared.Abstractions.Core.Application.Services.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.Core.Presentation.Platform.Interfaces.Device;
using FenvaRex.Mobile.Shared.Abstractions.Core.Presentation.Resources.Converters;
using FenvaRex.Mobile.Shared.Abstractions.Core.Presentation.Resources.Providers.Icons;
using FenvaRex.Mobile.Shared.Abstractions.Core.System.Interfaces.Culture;
using FenvaRex.Mobile.Shared.Abstractions.Core.System.Interfaces.Values;
using SOLRIRO.Common.Lib.Formatting.Abstraction;
using SOLRIRO.Shared.Constants.Colours;
using SOLRIRO.Shared.Constants.Keys;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Positions.Position
{
    [Register("PositionTableViewCell")]
    public class PositionTableViewCell : PositionTableViewCellBase
    {
        public static readonly NSString Key = new NSString("PositionTableViewCell");
        /// <summary>
        /// Loaded once, in the static constructor, from the main bundle under the registered class
        /// name.
        /// </summary>
        public static readonly UINib Nib;

        #region Outlets & Backing fields
        
        private UIView _backgroundView;
        private CiLabel _detailsLabel;
        private CiLabel _marketNameLabel;
        private NSLayoutConstraint _marketNameToMarketStatusConstraint;
        private MarketStatusView _marketStatusView;
        private CiLabel _pnLLabel;
        private UIView _separatorView;
        private UIView _stopLossCircle;
        private CiLabel _stopLossLabel;
        private CiLabel _stopLossValue;
        private UIView _takeProfitCircle;
        private CiLabel _takeProfitLabel;
        /// <summary>
        /// This constraint and the one below form a pair. The base class makes exactly one of them
        /// active, depending on whether the take-profit and stop-loss row is hidden.
        /// </summary>
        private NSLayoutConstraint _takeProfitStopLossNotVisibleConstraint;
        private NSLayoutConstraint _takeProfitStopLossVisibleConstraint;
        private CiLabel _takeProfitValue;
        private CiLabel _currentPriceValue;

        [Outlet]
        private UIView BackgroundView
        {
            set { _backgroundView = value; }
        }

        [Outlet]
        private CiLabel CurrentPriceValue
        {
            set { _currentPriceValue = value; }
        }

        [Outlet]
        private CiLabel DetailsLabel
        {
            set { _detailsLabel = value; }
        }

        [Outlet]
        private CiLabel MarketNameLabel
        {
            set { _marketNameLabel = value; }
        }

        [Outlet]
        private NSLayoutConstraint MarketNameToMarketStatusConstraint
        {
            set { _marketNameToMarketStatusConstraint = value; }
        }

        [Outlet]
        private MarketStatusView MarketStatusView
        {
            set { _marketStatusView = value; }
        }

        [Outlet]
        private CiLabel PnLLabel
        {
            set { _pnLLabel = value; }
        }

        [Outlet]
        private UIView SeparatorView
        {
            set { _separatorView = value; }
        }

        [Outlet]
        private UIView StopLossCircle
        {
            set { _stopLossCircle = value; }
        }

        [Outlet]
        private CiLabel StopLossLabel
        {
            set { _stopLossLabel = value; }
        }

        [Outlet]
        private CiLabel StopLossValue
        {
            set { _stopLossValue = value; }
        }

        [Outlet]
        private UIView TakeProfitCircle
        {
            set { _takeProfitCircle = value; }
        }

        [Outlet]
        private CiLabel TakeProfitLabel
        {
            set { _takeProfitLabel = value; }
        }

        [Outlet]
        private NSLayoutConstraint TakeProfitStopLossNotVisibleConstraint
        {
            set { _takeProfitStopLossNotVisibleConstraint = value; }
        }

        [Outlet]
        private NSLayoutConstraint TakeProfitStopLossVisibleConstraint
        {
            set { _takeProfitStopLossVisibleConstraint = value; }
        }

        [Outlet]
        private CiLabel TakeProfitValue
        {
            set { _takeProfitValue = value; }
        }

        #endregion

        static PositionTableViewCell()
        {
            Nib = UINib.FromName("PositionTableViewCell", NSBundle.MainBundle);
        }
        
        public override UIView ViewBackground => _backgroundView;

        protected override CiLabel LabelMarketName => _marketNameLabel;

        protected override CiLabel LabelDetails => _detailsLabel;

        protected override CiLabel LabelPnl => _pnLLabel;

        protected override UIView ViewSeparator => _separatorView;

        protected override MarketStatusView ViewMarketStatus => _marketStatusView;

        /// <summary>
        /// A new list is built on every read, holding the six take-profit and stop-loss views. The
        /// base class reads it each time it recomputes visibility and sets Hidden on every entry.
        /// </summary>
        protected override List<UIView> TakeProfitAndStopLossViewsToHide => new List<UIView>()
        {
            _takeProfitCircle, 
            _takeProfitLabel, 
            _takeProfitValue,
            _stopLossCircle,
            _stopLossLabel,
            _stopLossValue
        };

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // Runs after base.AwakeFromNib, which has already applied the base label styles, so
            // the bold style set here is the last style applied to these four labels.
            StyleLabels();
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            // Half the current height, rounded up, gives a pill-shaped badge. For example, a
            // height of 17 gives 8.5, which rounds up to a radius of 9. It is recomputed on every
            // layout pass, so the radius follows height changes.
            _marketStatusView.Layer.CornerRadius = Convert.ToSingle(Math.Ceiling((double)_marketStatusView.Frame.Size.Height / 2));
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<PositionTableViewCellBase, PositionPO> set)
        {
            base.Bind(set);
            // Badge colour and badge text are both driven by MarketStatusBadge.
            set.Bind(_marketStatusView).For(v => v.Color).To(vm => vm.MarketStatusBadge);
            set.Bind(_marketStatusView).For(v => v.IESBadgeText).To(vm => vm.MarketStatusBadge);
            set.Bind(_marketStatusView).For(v => v.AccessibilityValue).To(vm => vm.MarketStatusBadgeAccessibilityText);
            // The caption is bound to the source named by TakeProfitLabelKey, not to a view-model
            // property expression.
            set.Bind(_takeProfitLabel).For(t => t.Text).To(TakeProfitLabelKey);
            // The visible text goes through DistanceValueConverter, while the accessibility value
            // on the next line gets the unconverted TakeProfitDistance.
            set.Bind(_takeProfitValue).For(t => t.Text).To(vm => vm.TakeProfitDistance).WithConversion("DistanceValueConverter");
            set.Bind(_takeProfitValue).For(t => t.AccessibilityValue).To(vm => vm.TakeProfitDistance);
            // The stop-loss label and value follow the same pattern as take-profit: a keyed
            // caption, converted display text and raw accessibility value.
            set.Bind(_stopLossLabel).For(s => s.Text).To(StopLossLabelKey);
            set.Bind(_stopLossValue).For(s => s.Text).To(vm => vm.StopLossDistance).WithConversion("DistanceValueConverter");
            set.Bind(_stopLossValue).For(s => s.AccessibilityValue).To(vm => vm.StopLossDistance);
            // Added last, after every property binding in this set.
            set.Bind(GetRedrawAction());
        }

        /// <summary>
        /// Hiding the badge and zeroing the constant together leaves no gap after the market name
        /// when there is no badge. When the badge is visible, the gap is 5 times PointConverter(1).
        /// </summary>
        protected override void SetMarketStatusConstraints(bool isMarketStatusVisible)
        {
            if (isMarketStatusVisible)
            {
                _marketStatusView.Hidden = false;
                _marketNameToMarketStatusConstraint.Constant = 5 * ScreenDimensionExtensions.PointConverter(1);
            }
            else
            {
                _marketStatusView.Hidden = true;
                _marketNameToMarketStatusConstraint.Constant = 0;
            }
        }

        /// <summary>
        /// The base AwakeFromNib calls this only after creating both lists. Putting the visible
        /// constraint in the activate list and the not-visible one in the deactivate list makes the
        /// base turn on the first when the row shows and the second when it hides.
        /// </summary>
        protected override void CreateTakeProfitAndStopLossConstraints()
        {
            ConstraintsToActivateTakeProfitAndStopLoss.Add(_takeProfitStopLossVisibleConstraint);
            ConstraintsToDeactivateTakeProfitAndStopLoss.Add(_takeProfitStopLossNotVisibleConstraint);
        }

        private void StyleLabels()
        {
            // The provider is resolved from the MvvmCross container each time the method runs.
            var fontStyleProvider = Mvx.Resolve<IFontStyleProvider>();

            // Lists the profit-and-loss label, the current price and both distance values. None of
            // these are among the labels the base keeps at the normal weight.
            var stylables = new[]
            {
                _pnLLabel,
                _currentPriceValue,
                _stopLossValue,
                _takeProfitValue
            };

            stylables.Apply(t => fontStyleProvider.ApplyStyleTo(t, FontStylePrimary.Bold));
        }

        /// <summary>
        /// Disposes all sixteen outlets that are connected and nulls their fields. Outlets that
        /// were never connected are skipped, and repeated calls do nothing.
        /// </summary>
        private void ReleaseDesignerOutlets() {
            if (_backgroundView != null) {
                _backgroundView.Dispose ();
                _backgroundView = null;
            }

            if (_currentPriceValue != null) {
                _currentPriceValue.Dispose ();
                _currentPriceValue = null;
            }

            if (_detailsLabel != null) {
                _detailsLabel.Dispose ();
                _detailsLabel = null;
            }

            if (_marketNameLabel != null) {
                _marketNameLabel.Dispose ();
                _marketNameLabel = null;
            }

            if (_marketNameToMarketStatusConstraint != null) {
                _marketNameToMarketStatusConstraint.Dispose ();
                _marketNameToMarketStatusConstraint = null;
            }

            if (_marketStatusView != null) {
                _marketStatusView.Dispose ();
                _marketStatusView = null;
            }

            if (_pnLLabel != null) {
                _pnLLabel.Dispose ();
                _pnLLabel = null;
            }

            if (_separatorView != null) {
                _separatorView.Dispose ();
                _separatorView = null;
            }

            if (_stopLossCircle != null) {
                _stopLossCircle.Dispose ();
                _stopLossCircle = null;
            }

            if (_stopLossLabel != null) {
                _stopLossLabel.Dispose ();
                _stopLossLabel = null;
            }

            if (_stopLossValue != null) {
                _stopLossValue.Dispose ();
                _stopLossValue = null;
            }

            if (_takeProfitCircle != null) {
                _takeProfitCircle.Dispose ();
                _takeProfitCircle = null;
            }

            if (_takeProfitLabel != null) {
                _takeProfitLabel.Dispose ();
                _takeProfitLabel = null;
            }

            if (_takeProfitStopLossNotVisibleConstraint != null) {
                _takeProfitStopLossNotVisibleConstraint.Dispose ();
                _takeProfitStopLossNotVisibleConstraint = null;
            }

            if (_takeProfitStopLossVisibleConstraint != null) {
                _takeProfitStopLossVisibleConstraint.Dispose ();
                _takeProfitStopLossVisibleConstraint = null;
            }

            if (_takeProfitValue != null) {
                _takeProfitValue.Dispose ();
                _takeProfitValue = null;
            }
        }
    }
}
