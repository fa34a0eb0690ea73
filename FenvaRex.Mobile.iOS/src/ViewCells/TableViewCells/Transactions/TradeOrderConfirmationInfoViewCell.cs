/*
 * Standard trade order confirmation info cell, using StandardDefaultScheme as its layout source.
 * Assigning the base Scheme setter calls ApplyScheme, which sets the market-name spacing, title
 * and order-id visibility, and the top and bottom margins. This class does not override
 * BindAndStyle, so the call in AwakeFromNib runs the empty base version.
 */
using System;
using FenvaRex.Mobile.Core.Orders;
using FenvaRex.Mobile.Core.Schemes.TradeOrderConfirmationViews;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Interfaces;
using Foundation;
using LocalyticsXamarin.iOS;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    [Register ("TradeOrderConfirmationInfoViewCell")]
    public partial class TradeOrderConfirmationInfoViewCell : TradeOrderConfirmationInfoViewCellBase
    {
        public static readonly NSString Key = new NSString ("TradeOrderConfirmationInfoViewCell");
        static public readonly UINib Nib;

        static TradeOrderConfirmationInfoViewCell ()
        {
            Nib = UINib.FromName ("TradeOrderConfirmationInfoViewCell", NSBundle.MainBundle);
        }

        protected TradeOrderConfirmationInfoViewCell (IntPtr handle) : base (handle) { }

        #region - Overrides

        protected override TradeOrderConfirmationViewScheme DefaultScheme => TradeOrderConfirmationViewScheme.StandardDefaultScheme;

        protected override void ApplyScheme ()
        {
            // With HideMarketName both spacings collapse to 0; otherwise info-to-market-name is 8
            // and title-to-market-name is 4.
            InfoToMarketNameMargin.Constant = _scheme.MarketNameConfiguration == MarketNameConfiguration.HideMarketName ? 0f : 8f;
            TitleToMarketNameMargin.Constant = _scheme.MarketNameConfiguration == MarketNameConfiguration.HideMarketName ? 0f : 4f;

            TitleLabel.Hidden = _scheme.ShowTrade == ShowTrade.Hide;
            // Any order-id setting containing the Hide flag hides both the label and its value
            // together.
            OrderIDLabel.Hidden = _scheme.OrderIdConfiguration.HasFlag (OrderIdConfiguration.Hide);
            OrderIDValue.Hidden = _scheme.OrderIdConfiguration.HasFlag (OrderIdConfiguration.Hide);

            switch (_scheme.ShowMarginVariation)
            {
                // Show re-activates TopMargin because the Hide branch deactivates it; a reused
                // cell that was hidden earlier would otherwise keep no top constraint.
                case ShowMarginVariation.Show:
                {
                    TopMargin.Active = true;
                    TopMargin.Constant = 5f;
                    BottomMargin.Active = true;
                    BottomMargin.Constant = -12f;
                    break;
                }
                case ShowMarginVariation.Hide:
                {
                    // Hide drops the top constraint entirely and tightens the bottom margin from
                    // -12 to -5.
                    TopMargin.Active = false;
                    BottomMargin.Constant = -5f;
                    BottomMargin.Active = true;
                    break;
                }
            }
        }

        public override void AwakeFromNib ()
        {
            base.AwakeFromNib ();

            BindAndStyle ();
        }

        #endregion
    }
}
