/*
 * Concrete order cell whose designer outlets back the base class's abstract views; for example,
 * the base's LabelPointsAway resolves to DistanceLabel and its status constraint to
 * MarketNameToStatusConstraint. The nib is loaded once per type and exposed with Key.
 */
using System.CodeDom.Compiler;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Helpers;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;
using FenvaRex.Mobile.iOS.Controls;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Orders.Order
{
	[Register ("SimpleOrderTableViewCell")]
    public partial class SimpleOrderTableViewCell : OrderTableViewCellBase
    {
        public static readonly NSString Key = new NSString ("SimpleOrderTableViewCell");
        public static readonly UINib Nib;

        static SimpleOrderTableViewCell ()
        {
            Nib = UINib.FromName ("SimpleOrderTableViewCell", NSBundle.MainBundle);
        }

        public override CiLabel LabelPointsAway => DistanceLabel;

        public override MarketStatusView MarketStatus => MarketStatusView;

        public override CiLabel LabelMarketName => MarketName;

        public override UIView ViewOrderBackground => OrderBackgroundView;

        public override UIView ViewSeparator => SeparatorView;

        public override NSLayoutConstraint MarketStatusVisibleConstraint => MarketNameToStatusConstraint;

        protected override CiLabel DetailsLabel => OrderDetailsLabel;

        /// <summary>
        /// Adds two bindings to the base's set, targeting TextAttributed by name so the order's
        /// formatted text replaces the label contents. The base applies the set after this returns.
        /// </summary>
        public override void CustomBind(MvxFluentBindingDescriptionSet<OrderTableViewCellBase, IOrderPO> set)
        {
            set.Bind(OrderDetailsLabel)
                .For(nameof(OrderDetailsLabel.TextAttributed))
                .To(orderPO => orderPO.OrderDetailsFormattedText);

            set.Bind(MarketName)
                .For(nameof(MarketName.TextAttributed))
                .To(orderPO => orderPO.MarketNameFormattedText);
        }
    }
}
