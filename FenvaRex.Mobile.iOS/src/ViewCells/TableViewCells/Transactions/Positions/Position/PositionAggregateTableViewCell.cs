/*
 * Adapts a cell whose subviews live in a separately built MainView to the base class's abstract
 * view slots, and adds market-status badge bindings. Initialize builds and styles MainView, which
 * the overriding properties then forward to. Bind runs the base bindings first, then the badge
 * bindings, then the redraw action.
 */
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;

using SOLRIRO.Shared.Constants.Images;
using SOLRIRO.Shared.Constants.Colours;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Shared.Abstractions.Core.Application.Infrastructure.Interfaces.Formatters;
using FenvaRex.Mobile.Shared.Abstractions.Core.Presentation.Platform.Interfaces.Device;
using FenvaRex.Mobile.Shared.Abstractions.Core.Presentation.Resources.Converters;
using FenvaRex.Mobile.Shared.Abstractions.Core.System.Interfaces.Culture;
using SOLRIRO.Common.Lib.Formatting.Abstraction;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Positions.Position
{
    public class PositionAggregateTableViewCell : PositionAggregateTableViewCellBase
    {
        public static readonly NSString Key = new NSString("PositionAggregateTableViewCell");
        /// <summary>
        /// Every overriding property below dereferences this field, so it must be created by
        /// Initialize before any of them are read.
        /// </summary>
        protected PositionAggregateViewBase MainView;

        public override UIView ViewBackground => MainView;

        public override CiLabel LabelMarketName => MainView.MarketNameLabel;

        public override MarketStatusView ViewMarketStatus => MainView.MarketStatusView;

        public override NSLayoutConstraint ConstraintMarketNameToMarketStatus => MainView.MarketNameToMarketStatusConstraint;

        protected override CiLabel LabelDetails => MainView.AggregatePositionDetails;

        protected override CiLabel LabelPnl => MainView.AggregatePositionPnl;

        protected virtual void Initialize()
        {
            CreateMainView();
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<PositionAggregateTableViewCellBase, IPositionsAggregatePO> set)
        {
            base.Bind(set);

            // The badge colour and its text both come from the same MarketStatusBadge value.
            set.Bind(MainView.MarketStatusView).For(v => v.Color).To(vm => vm.MarketStatusBadge);
            set.Bind(MainView.MarketStatusView).For(v => v.IESBadgeText).To(vm => vm.MarketStatusBadge);
            set.Bind(MainView.MarketStatusView).For(v => v.AccessibilityValue).To(vm => vm.MarketStatusBadgeAccessibilityText);

            // Bound after the badge bindings so it joins the same binding set.
            set.Bind(GetRedrawAction());
        }

        private void CreateMainView()
        {
            // The cell passes itself in, and the view is styled as soon as it is built.
            MainView = new PositionAggregateView(this);
            MainView.Style();
        }
    }
}
