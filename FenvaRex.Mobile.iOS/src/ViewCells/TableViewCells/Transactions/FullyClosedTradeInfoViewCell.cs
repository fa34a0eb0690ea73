/*
 * Trade confirmation info cell for fully closed positions. When the nib loads, it sets the
 * order-id and details texts from resource keys and styles the market name. Its ApplyScheme runs
 * when the base Scheme setter is assigned. That setter always lays the cell out from
 * DefaultScheme, and ApplyScheme turns that scheme into margins, visibility of the title, realised
 * PnL and order id, PnL constraint switching and the top margin.
 */
using System;
using FenvaRex.Mobile.Core.Orders;
using FenvaRex.Mobile.Core.Schemes.TradeOrderConfirmationViews;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using LocalyticsXamarin.iOS;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    [Register ("FullyClosedTradeInfoViewCell")]
    public partial class FullyClosedTradeInfoViewCell : TradeOrderConfirmationInfoViewCellBase
    {
        public static readonly NSString Key = new NSString ("FullyClosedTradeInfoViewCell");
        static public readonly UINib Nib;

        static FullyClosedTradeInfoViewCell ()
        {
            Nib = UINib.FromName ("FullyClosedTradeInfoViewCell", NSBundle.MainBundle);
        }

        protected FullyClosedTradeInfoViewCell (IntPtr handle) : base (handle) { }

        /// <summary>
        /// The base copies this value into _scheme before ApplyScheme, so every setting read below
        /// comes from this default, not from the scheme passed in.
        /// </summary>
        protected override TradeOrderConfirmationViewScheme DefaultScheme => TradeOrderConfirmationViewScheme.FullyClosedPositionsDefaultScheme;

        protected override void BindAndStyle ()
        {
            // Fixed label texts come from these resource keys through tr(), then the market name
            // gets the order-amount text style.
            OrderIdLabel.Attach (_ => _.Text = "OrderIdLabelKey".tr ());
            DetailsLabel.Attach (_ => _.Text = "DetailsKey".tr ());
            MarketNameValue.Attach (_ => _.Style = CiTransactionTextStyle.OrderAmount ());
        }

        public override void AwakeFromNib ()
        {
            base.AwakeFromNib ();
            // Runs after base.AwakeFromNib so the outlets it touches are already connected.
            BindAndStyle ();
        }

        protected override void ApplyScheme ()
        {
            // HideMarketName gives a margin of 8; any other market-name setting gives 16.
            BasicInfoToMarketNameMargin.Constant = _scheme.MarketNameConfiguration == MarketNameConfiguration.HideMarketName ? 8f : 16f;

            TitleLabel.Hidden = _scheme.ShowTrade == ShowTrade.Hide;
            RealisedPnlLabel.Hidden = _scheme.PnLConfiguration == PnLTransactionConfiguration.HidePnL;
            // OrderIdConfiguration is tested as flags, so any value that includes the Hide bit
            // hides both the label and the value.
            OrderIdLabel.Hidden = _scheme.OrderIdConfiguration.HasFlag (OrderIdConfiguration.Hide);
            OrderIdValue.Hidden = _scheme.OrderIdConfiguration.HasFlag (OrderIdConfiguration.Hide);

            // Only these two cases are handled; any other PnL setting leaves both constraints and
            // the fonts as the nib defines them.
            switch (_scheme.PnLConfiguration)
            {
                case PnLTransactionConfiguration.HidePnL:
                {
                    PnLNotVisibleConstraint.Active = true;
                    PnLVisibleConstraint.Active = false;
                    break;
                }
                case PnLTransactionConfiguration.ShowPnLInBasicInfoLine:
                {
                    PnLNotVisibleConstraint.Active = false;
                    PnLVisibleConstraint.Active = true;
                    PnlToBasicInfoMargin.Constant = 12f;
                    // A priority of 750 makes the bottom margin non-required, so it can give way
                    // when the PnL line moves into the basic info line.
                    PnlToBottomMargin.Priority = 750;
                    RealisedPnlLabel.Font = CiMobileStyle.NavigationFont;
                    RealisedPnlValue.Font = CiMobileStyle.NavigationFont;
                    break;
                }
            }

            // Show gives a top margin of 8; Hide gives -16. Other values keep the nib constant.
            switch (_scheme.ShowMarginVariation)
            {
                case ShowMarginVariation.Show:
                {
                    TopMargin.Constant = 8f;
                    break;
                }
                case ShowMarginVariation.Hide:
                {
                    TopMargin.Constant = -16f;
                    break;
                }
            }
        }
    }
}
