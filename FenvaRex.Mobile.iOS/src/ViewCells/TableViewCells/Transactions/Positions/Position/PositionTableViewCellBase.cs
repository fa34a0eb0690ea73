/*
 * Shared base for position cells built on MarketStatusSwipeViewCell. Subclasses supply the
 * concrete views through abstract and virtual properties. AwakeFromNib styles the views, creates
 * two empty constraint lists and then calls a subclass hook to fill them. SetupAndBindMenus binds
 * both swipe menus to the close command and then applies the view-model bindings, including a DMA
 * flag. Visibility of the take-profit and stop-loss row is recomputed whenever the DMA flag or the
 * hide flag changes. The views are hidden if either flag is true.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Utilities.Formatters;
using FenvaRex.Mobile.Core.ViewModels.DynamicChart.Formatters;
using FenvaRex.Mobile.iOS.Bundles.Drawables;
using FenvaRex.Mobile.iOS.Constants.Fonts;
using FenvaRex.Mobile.iOS.Extensions.Binding;
using FenvaRex.Mobile.iOS.Shared.Controls;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Utilities;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Common;
using FenvaRex.Mobile.Shared.Abstractions.Core.Application.Infrastructure.Interfaces.Formatters;
using FenvaRex.Mobile.Shared.Abstractions.Core.Application.Services.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.Core.Presentation.Platform.Interfaces.Device;
using FenvaRex.Mobile.Shared.Abstractions.Core.System.Interfaces.Culture;
using FenvaRex.Mobile.Shared.Abstractions.Core.System.Interfaces.Values;
using FenvaRex.Mobile.UITests.Backdoors.Controls;
using FenvaRex.Mobile.UITests.Backdoors.Contracts;
using FenvaRex.Mobile.UITests.Backdoors.Extensions;
using Foundation;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Color.Platforms.Ios;
using UIKit;
using SOLRIRO.Shared.Constants;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Positions.Position
{
    public abstract class PositionTableViewCellBase : MarketStatusSwipeViewCell
    {
        private bool _isDMA;
        private FormattedText _profitAndLoss;
        private int? _previousPnlTextLength;

        private bool _hideTakeProfitAndStopLossViews;
        private string _profitOrLossVariation;
        private bool _isTakeProfitOrStopLossSet;
        /// <summary>
        /// Both lists stay null until AwakeFromNib runs. ShowOrHideTakeProfitAndStopLossViews uses
        /// null-conditional calls, so it skips them if the flags change earlier.
        /// </summary>
        private List<NSLayoutConstraint> _constraintsToActivateTakeProfitAndStopLoss;
        private List<NSLayoutConstraint> _constraintsToDeactivateTakeProfitAndStopLoss;

        public abstract UIView ViewBackground { get; }

        protected abstract CiLabel LabelMarketName { get; }
        protected abstract CiLabel LabelDetails { get; }
        protected abstract CiLabel LabelPnl { get; }

        protected abstract UIView ViewSeparator { get; }

        /// <summary>
        /// Setting false does nothing. Every assignment of true calls CreateAndAddMenu for the left
        /// side with the edit icon.
        /// </summary>
        public bool AddEditMenu
        {
            set
            {
                if (!value)
                    return;

                const string iconName = "Icons/icn_Edit";
                var leftMenu = CreateAndAddMenu(SwipeMenuPosition.Left, MenuStyle.Border, iconName);
                // The icon rectangle is 15 by 15 after point conversion.
                leftMenu.ImageRect.Width = ScreenDimensionExtensions.PointConverter(15);
                leftMenu.ImageRect.Height = ScreenDimensionExtensions.PointConverter(15);
                // An alpha of 0 hides the divider, and the menu background is the platform form of
                // Material.DarkBlue.
                leftMenu.Divider.Alpha = 0;
                leftMenu.BackgroundColors = new[] { Material.DarkBlue.ToNativeColor() };
            }
        }

        public bool IsDMA
        {
            set
            {
                _isDMA = value;
                ShowOrHideTakeProfitAndStopLossViews();
            }
        }

        /// <summary>
        /// A null value is ignored. Any other value creates a stacked right-side menu showing that
        /// text in the primary dark ink colour.
        /// </summary>
        public string CloseLabelText
        {
            set
            {
                if (value == null)
                    return;

                var rightMenu = CreateAndAddMenu(SwipeMenuPosition.Right, MenuStyle.Stacked, value, textColor: Colors.PrimaryDarkInkColor);
                // Moves the text left by 5 times PointConverter(1).
                rightMenu.TextRect.X = rightMenu.TextRect.X - 5 * ScreenDimensionExtensions.PointConverter(1);
            }
        }

        public bool HideTakeProfitAndStopLossViews
        {
            set
            {
                _hideTakeProfitAndStopLossViews = value;
                ShowOrHideTakeProfitAndStopLossViews();
            }
        }

        public FormattedText ProfitAndLoss
        {
            set { _profitAndLoss = value; }
        }

        protected List<NSLayoutConstraint> ConstraintsToActivateTakeProfitAndStopLoss
        {
            get { return _constraintsToActivateTakeProfitAndStopLoss; }
            private set { _constraintsToActivateTakeProfitAndStopLoss = value; }
        }
        protected List<NSLayoutConstraint> ConstraintsToDeactivateTakeProfitAndStopLoss
        {
            get { return _constraintsToDeactivateTakeProfitAndStopLoss; }
            private set { _constraintsToDeactivateTakeProfitAndStopLoss = value; }
        }
        protected virtual List<UIView> TakeProfitAndStopLossViewsToHide { get; }

        /// <summary>
        /// Casts DataContext to PositionPO, so reading this while the context holds some other
        /// non-null type throws InvalidCastException.
        /// </summary>
        protected bool MarketIsCrypto => StockFormatter.MarketIsCrypto((PositionPO)DataContext);

        /// <summary>
        /// Both menus get their bindings in one set that is typed to IPositionPO and applied once.
        /// The cell-level bindings then follow through Bind.
        /// </summary>
        public override void SetupAndBindMenus()
        {
            var menuSet = this.CreateBindingSet<PositionTableViewCellBase, IPositionPO>();
            SetupMenu(RightMenu, menuSet);
            SetupMenu(LeftMenu, menuSet);
            menuSet.Apply();

            Bind();
        }

        /// <summary>
        /// Styling runs first, using the subclass's view properties, which the nib has connected by
        /// now. The two lists must exist before CreateTakeProfitAndStopLossConstraints, because
        /// subclass overrides add to them.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            SetViewParams();
            ConstraintsToActivateTakeProfitAndStopLoss = new List<NSLayoutConstraint>();
            ConstraintsToDeactivateTakeProfitAndStopLoss = new List<NSLayoutConstraint>();
            CreateTakeProfitAndStopLossConstraints();
        }

        protected virtual void Bind(MvxFluentBindingDescriptionSet<PositionTableViewCellBase, PositionPO> set)
        {
            set.Bind(LabelMarketName).For(x => x.AccessibilityValue).To(x => x.MarketName);
            set.Bind(LabelMarketName).For(x => x.Text).To(x => x.MarketName);
            // Binds the label's "BottomMargin" to MarketName through IntValueConverter, with 5 as
            // the converter parameter.
            set.Bind(LabelMarketName).For("BottomMargin").To(x => x.MarketName).WithConversion("IntValueConverter", 5);
            set.Bind(LabelDetails).For(x => x.AccessibilityValue).To(x => x.PositionDetails);
            set.Bind(LabelDetails).For(x => x.Text).To(x => x.PositionDetails);
            set.Bind(LabelDetails).For(l => l.Color).To(x => x.PositionDetails)
                .WithConversion("PositionDetailsColorValueConverter");
            set.Bind(LabelPnl).For(x => x.AccessibilityValue).To(x => x.Pnl);
            set.Bind(LabelPnl).For(x => x.Text).To(x => x.Pnl);
            // The same label also gets Text from Pnl on the line above, and AttributedText from
            // ProfitAndLoss converted by FormattedTextAttributedStringValueConverter.
            set.Bind(LabelPnl).For(x => x.AttributedText).To(x => x.ProfitAndLoss)
                .WithConversion("FormattedTextAttributedStringValueConverter");
            set.Bind(TableRow).For(v => v.AccessibilityValue).To(vm => vm.AccessibilityIdentifier);
        }

        /// <summary>
        /// Does nothing by default, so subclasses that don't override it leave both constraint
        /// lists empty.
        /// </summary>
        protected virtual void CreateTakeProfitAndStopLossConstraints() { }

        private void Bind()
        {
            var set = this.CreateBindingSet<PositionTableViewCellBase, PositionPO>();
            // The DMA flag comes from Market.TagType through the IsTagTypeDMA converter. It is
            // added to the same set before the virtual Bind, so the base bindings and all subclass
            // bindings are applied together in one Apply.
            set.Bind(this).For(nameof(IsDMA)).To(vm => vm.Market.TagType).WithConversion("IsTagTypeDMA");
            Bind(set);
            set.Apply();
        }

        private void SetupMenu(UISwipeMenu menu, MvxFluentBindingDescriptionSet<PositionTableViewCellBase, IPositionPO> set)
        {
            // Both swipe menus open the same close dialog, and each is hidden while
            // IsNotAllowedToBeClosed is true.
            set.Bind(menu).For(v => v.Command).To(vm => vm.DisplayPositionCloseDialogCommand);
            set.Bind(menu).For(v => v.Hidden).To(vm => vm.IsNotAllowedToBeClosed);
            set.Bind(menu).For(v => v.AccessibilityValue).To(vm => vm.OrderId);
        }

        private void ShowOrHideTakeProfitAndStopLossViews()
        {
            // If either flag is true, the row is hidden. For example, with IsDMA true and the hide
            // flag false, every view is hidden, the activate-list constraints go inactive and the
            // deactivate-list constraints go active. When both flags are false, the reverse
            // happens.
            var hideViews = _hideTakeProfitAndStopLossViews || _isDMA;
            // Null-conditional, because the default TakeProfitAndStopLossViewsToHide has no views.
            TakeProfitAndStopLossViewsToHide?.Each(x => x.Hidden = hideViews);
            _constraintsToActivateTakeProfitAndStopLoss?.Each(x => x.Active = !hideViews);
            _constraintsToDeactivateTakeProfitAndStopLoss?.Each(x => x.Active = hideViews);
        }

        private void SetViewParams()
        {
            SetBackgroundViewStyle();
            SetSeparatorViewStyle();
            SetLabelsStyle();
        }

        private void SetLabelsStyle()
        {
            var fontStyleProvider = Mvx.Resolve<IFontStyleProvider>();

            // Every label first gets the normal style. The second pass then makes the market name
            // and profit-and-loss labels bold, so only the details label stays normal.
            var labelsPrimary = new[]
            {
                LabelMarketName,
                LabelDetails,
                LabelPnl
            };

            var labelsBold = new[]
            {
                LabelMarketName,
                LabelPnl
            };

            labelsPrimary.Apply(label =>
            {
                fontStyleProvider.ApplyStyleTo(label, FontStylePrimary.Normal);
            });

            // Runs after the normal pass, so bold is the last style applied to these two labels.
            labelsBold.Apply(label =>
            {
                fontStyleProvider.ApplyStyleTo(label, FontStylePrimary.Bold);
            });
        }
    }
}
