/*
 * Shows a live quote for a market quick trade and lets the user submit or cancel it, all driven by
 * an IQuickTradeMarketPO. Bind does most of the work. Through different converters, BuySellState
 * sets the colors of the price and info labels, the info text, and whether Submit is visible.
 * IsQuoteTimerLabelTextVisible switches between the countdown label and the quote-requested label,
 * and OrderDirection tints the cell background and the dotted separator. The cell's own visibility
 * follows IsSubmitTransactionInProgress. AwakeFromNib sets accessibility and default colors that
 * the color bindings may later replace, and ReleaseDesignerOutlets disposes the views.
 */
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Enums;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.Helpers;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Resources.Theme;
using Foundation;
using MvvmCross;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using MvvmCross.Plugin.Visibility;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.QuickTrading
{
    [Register("MarketQuickTradeQuoteTableViewCell")]
    public class MarketQuickTradeQuoteTableViewCell : QuickTransactionTableViewCellBase
    {
        public static readonly NSString Key = new NSString(nameof(MarketQuickTradeQuoteTableViewCell));
        public static readonly UINib Nib;

        /// <summary>
        /// Backing fields for the nib outlets, which the nib loader fills through the Outlet
        /// properties below.
        /// </summary>
        private UIImageView _bannerIcon;
        private CiLabel _buyPriceLabel;
        private CiLabel _buySellInfoLabel;
        private CiButton _cancelButton;
        private CiButton _cancelRequestButton;
        private CiLabel _confirmationDirectionAndNameLabel;
        private CiLabel _confirmationQuantityAndPriceLabel;
        private CiLabel _marketNameLabel;
        private CiLabel _quoteRequstedLabel;
        private CiLabel _quoteTimerLabel;
        private CiLabel _sellPriceLabel;
        private CiButton _submitButton;

        static MarketQuickTradeQuoteTableViewCell()
        {
            // Loaded once for the type from the main bundle, so the nib must have the class name.
            Nib = UINib.FromName(nameof(MarketQuickTradeQuoteTableViewCell), NSBundle.MainBundle);
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            CancelButton.UseAccessibilityCategory();
            SubmitButton.UseAccessibilityCategory();
            // All three buttons get the accessibility category, and the two cancel buttons share
            // one command in Bind.
            CancelRequestButton.UseAccessibilityCategory();
            
            SetStyles();
        }

        /// <summary>
        /// Several views read the same presentation property through different converters, so one
        /// property change can update many views at once.
        /// </summary>
        protected override void Bind(MvxFluentBindingDescriptionSet<QuickTransactionTableViewCellBase, IQuickTradeMarketPO> set)
        {
            set.Bind(CancelButton)
               .For("BindButtonClick")
               .To(vm => vm.CancelCommand);

            // CancelRequestButton fires the same CancelCommand as CancelButton, so either button
            // triggers the same action.
            set.Bind(CancelRequestButton)
               .For("BindButtonClick")
               .To(vm => vm.CancelCommand);

            set.Bind(ConfirmationQuantityAndPriceLabel)
               .To(vm => vm.ConfirmationQuantityAndPriceLabel);

            set.Bind(ConfirmationDirectionAndNameLabel)
               .To(vm => vm.ConfirmationDirectionAndNameLabel);

            set.Bind(ConfirmationDirectionAndNameLabel)
               .For(v => v.BindTextColor())
               .To(vm => vm.OrderDirection)
               .WithConversion("QuicktradeDirectionToDirectionUIColor");

            set.Bind(ConfirmationQuantityAndPriceLabel)
               .For(v => v.BindTextColor())
               .To(vm => vm.OrderDirection)
               .WithConversion("QuicktradeDirectionToDirectionUIColor");

            // The timer text is bound directly, with no converter on this side.
            set.Bind(QuoteTimerLabel)
               .To(vm => vm.QuoteTimerLabelText);

            set.Bind(QuoteTimerLabel)
               .For(v => v.Visibility())
               .To(vm => vm.IsQuoteTimerLabelTextVisible);

            // QuoteRequstedLabel reads the same flag as the timer but through
            // InverseBooleanToVisibility, so one value switches both labels.
            set.Bind(QuoteRequstedLabel)
               .For(v => v.Visibility())
               .To(vm => vm.IsQuoteTimerLabelTextVisible)
               .WithConversion("InverseBooleanToVisibility");

            // BuySellState with BuySellStateToUIColor colors both price labels here and the info
            // label further down, so all three get the same color for a given state.
            set.Bind(BuyPriceLabel)
               .For(v => v.BindTextColor())
               .To(vm => vm.BuySellState)
               .WithConversion("BuySellStateToUIColor");

            set.Bind(SellPriceLabel)
               .For(v => v.BindTextColor())
               .To(vm => vm.BuySellState)
               .WithConversion("BuySellStateToUIColor");

            // Both prices are bound as supplied, with no converter in this cell.
            set.Bind(BuyPriceLabel)
               .To(vm => vm.BuyPrice);

            set.Bind(SellPriceLabel)
               .To(vm => vm.SellPrice);

            // Submit's visibility also follows BuySellState, so the state that recolors the prices
            // also decides whether Submit is shown.
            set.Bind(SubmitButton)
               .For(v => v.Visibility())
               .To(vm => vm.BuySellState)
               .WithConversion("BuySellStateToVisibility");

            // The info label takes both its text and its color from BuySellState through two
            // converters, so its message and color change together.
            set.Bind(BuySellInfoLabel)
              .For(v => v.Text())
              .To(vm => vm.BuySellState)
              .WithConversion("BuySellStateToString");

            set.Bind(BuySellInfoLabel)
               .For(v => v.BindTextColor())
               .To(vm => vm.BuySellState)
               .WithConversion("BuySellStateToUIColor");


            // Submit fires ConfirmCommand, the same command that the confirmation cell's Submit
            // button uses.
            set.Bind(SubmitButton)
               .For("BindButtonClick")
               .To(vm => vm.ConfirmCommand);

            // Binding to this targets the cell itself, so its visibility follows
            // IsSubmitTransactionInProgress through InverseBooleanToVisibility.
            set.Bind(this)
               .For("Visibility")
               .To(vm => vm.IsSubmitTransactionInProgress)
               .WithConversion("InverseBooleanToVisibility");

            // The cell background and the dotted separator take their color from OrderDirection
            // through the same converter that the confirmation labels use.
            set.Bind(this)
               .For(v => v.BindBackgroundColor())
               .To(vm => vm.OrderDirection)
               .WithConversion("QuicktradeDirectionToDirectionUIColor");

            set.Bind(DottedSeparator)
               .For(v => v.BindBackgroundColor())
               .To(vm => vm.OrderDirection)
               .WithConversion("QuicktradeDirectionToDirectionUIColor");

            set.Bind(MarketNameLabel)
               .To(vm => vm.InstrumentName);

            set.Bind(ConfirmationDirectionAndNameLabel)
               .To(vm => vm.ConfirmationDirectionAndNameLabel);
        }

        /// <summary>
        /// QuoteTimerLabel, MarketNameLabel and QuoteRequstedLabel keep these colors because Bind
        /// never binds their color. The other five labels also have color bindings, which replace
        /// these values whenever they are applied afterwards.
        /// </summary>
        private void SetStyles()
        {
            ConfirmationQuantityAndPriceLabel.TextColor = SemanticColor.Text.InputDefault.ToUIColor();
            ConfirmationDirectionAndNameLabel.TextColor = SemanticColor.Text.InputDefault.ToUIColor();
            QuoteTimerLabel.TextColor = SemanticColor.Text.InputDefault.ToUIColor();
            MarketNameLabel.TextColor = SemanticColor.Text.InputDefault.ToUIColor();
            QuoteRequstedLabel.TextColor = SemanticColor.Text.InputDefault.ToUIColor();
            BuySellInfoLabel.TextColor = SemanticColor.Text.InputDefault.ToUIColor();
            BuyPriceLabel.TextColor = SemanticColor.Data.BuyPriceDefaultColor.ToUIColor();
            SellPriceLabel.TextColor = SemanticColor.Data.SellPriceDefaultColor.ToUIColor();
        }

        /// <summary>
        /// Each outlet property only stores the view that the nib loader assigns by name in its
        /// private field.
        /// </summary>
        [Outlet]
        private UIImageView BannerIcon
        {
            get => _bannerIcon;
            set => _bannerIcon = value;
        }

        [Outlet]
        private CiLabel BuyPriceLabel
        {
            get => _buyPriceLabel;
            set => _buyPriceLabel = value;
        }

        [Outlet]
        private CiLabel BuySellInfoLabel
        {
            get => _buySellInfoLabel;
            set => _buySellInfoLabel = value;
        }

        [Outlet]
        private CiButton CancelButton
        {
            get => _cancelButton;
            set => _cancelButton = value;
        }

        [Outlet]
        private CiButton CancelRequestButton
        {
            get => _cancelRequestButton;
            set => _cancelRequestButton = value;
        }

        [Outlet]
        private CiLabel ConfirmationDirectionAndNameLabel
        {
            get => _confirmationDirectionAndNameLabel;
            set => _confirmationDirectionAndNameLabel = value;
        }

        [Outlet]
        private CiLabel ConfirmationQuantityAndPriceLabel
        {
            get => _confirmationQuantityAndPriceLabel;
            set => _confirmationQuantityAndPriceLabel = value;
        }

        [Outlet]
        private CiLabel MarketNameLabel
        {
            get => _marketNameLabel;
            set => _marketNameLabel = value;
        }

        [Outlet]
        private CiLabel QuoteRequstedLabel
        {
            get => _quoteRequstedLabel;
            set => _quoteRequstedLabel = value;
        }

        [Outlet]
        private CiLabel QuoteTimerLabel
        {
            get => _quoteTimerLabel;
            set => _quoteTimerLabel = value;
        }

        [Outlet]
        private CiLabel SellPriceLabel
        {
            get => _sellPriceLabel;
            set => _sellPriceLabel = value;
        }

        [Outlet]
        private CiButton SubmitButton
        {
            get => _submitButton;
            set => _submitButton = value;
        }

        /// <summary>
        /// Disposes and clears each outlet that is set, so a repeated call finds only nulls and
        /// does nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (BannerIcon != null)
            {
                BannerIcon.Dispose();
                BannerIcon = null;
            }

            if (BuyPriceLabel != null)
            {
                BuyPriceLabel.Dispose();
                BuyPriceLabel = null;
            }

            if (BuySellInfoLabel != null)
            {
                BuySellInfoLabel.Dispose();
                BuySellInfoLabel = null;
            }

            if (CancelButton != null)
            {
                CancelButton.Dispose();
                CancelButton = null;
            }

            if (CancelRequestButton != null)
            {
                CancelRequestButton.Dispose();
                CancelRequestButton = null;
            }

            if (ConfirmationDirectionAndNameLabel != null)
            {
                ConfirmationDirectionAndNameLabel.Dispose();
                ConfirmationDirectionAndNameLabel = null;
            }

            if (ConfirmationQuantityAndPriceLabel != null)
            {
                ConfirmationQuantityAndPriceLabel.Dispose();
                ConfirmationQuantityAndPriceLabel = null;
            }

            if (MarketNameLabel != null)
            {
                MarketNameLabel.Dispose();
                MarketNameLabel = null;
            }

            if (QuoteRequstedLabel != null)
            {
                QuoteRequstedLabel.Dispose();
                QuoteRequstedLabel = null;
            }

            if (QuoteTimerLabel != null)
            {
                QuoteTimerLabel.Dispose();
                QuoteTimerLabel = null;
            }

            if (SellPriceLabel != null)
            {
                SellPriceLabel.Dispose();
                SellPriceLabel = null;
            }

            if (SubmitButton != null)
            {
                SubmitButton.Dispose();
                SubmitButton = null;
            }
        }
    }
}
