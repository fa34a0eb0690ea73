/*
 * Shows a market quick-trade order so the user can confirm or cancel it. The nib supplies the
 * views through the outlet properties, AwakeFromNib sets accessibility and default text colors,
 * and Bind connects the views to an IQuickTradeMarketPO. Cancel and Submit fire that object's
 * CancelCommand and ConfirmCommand, and both labels show its confirmation texts. Its
 * OrderDirection, run through one color converter, tints both labels and the dotted separator.
 */
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.iOS.Helpers;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Resources.Theme;
using Foundation;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.QuickTrading
{
	[Register("MarketQuickTradeConfirmationTableViewCell")]
    public class MarketQuickTradeConfirmationTableViewCell: QuickTransactionTableViewCellBase
    {
        /// <summary>
        /// Holds the class name as an NSString, the same text that is passed to Register.
        /// </summary>
        public static readonly NSString Key = new NSString(nameof(MarketQuickTradeConfirmationTableViewCell));
        public static readonly UINib Nib;

        private CiButton _cancelButton;
        private CiLabel _confirmationDirectionAndNameLabel;
        private CiLabel _confirmationQuantityAndPriceLabel;
        private CiButton _submitButton;

        static MarketQuickTradeConfirmationTableViewCell()
        {
            // Loaded once for the type from the main bundle, so the nib file must have exactly the
            // class name that nameof supplies.
            Nib = UINib.FromName(nameof(MarketQuickTradeConfirmationTableViewCell), NSBundle.MainBundle);
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // UIKit calls AwakeFromNib only after the nib has connected the outlets, so these
            // properties already hold their views here.
            CancelButton.UseAccessibilityCategory();
            SubmitButton.UseAccessibilityCategory();

            // These defaults set the same TextColor property that the direction color bindings in
            // Bind set, so the color shown is whichever is applied last.
            SetStyles();
        }

        /// <summary>
        /// The set is already typed to the cell base and IQuickTradeMarketPO, so every binding here
        /// reads from that presentation object.
        /// </summary>
        protected override void Bind(MvxFluentBindingDescriptionSet<QuickTransactionTableViewCellBase, IQuickTradeMarketPO> set)
        {
            // BindButtonClick is a target named by a string, so a misspelling is not caught at
            // compile time and shows up only when the binding is resolved.
            set.Bind(CancelButton)
               .For("BindButtonClick")
               .To(vm => vm.CancelCommand);

            set.Bind(SubmitButton)
               .For("BindButtonClick")
               .To(vm => vm.ConfirmCommand);

            set.Bind(ConfirmationQuantityAndPriceLabel)
               .To(vm => vm.ConfirmationQuantityAndPriceLabel);

            set.Bind(ConfirmationDirectionAndNameLabel)
               .To(vm => vm.ConfirmationDirectionAndNameLabel);

            // The same OrderDirection value and converter color both labels here and the separator
            // below, so the three match for any given direction.
            set.Bind(ConfirmationDirectionAndNameLabel)
               .For(v => v.BindTextColor())
               .To(vm => vm.OrderDirection)
               .WithConversion("QuicktradeDirectionToDirectionUIColor");

            set.Bind(ConfirmationQuantityAndPriceLabel)
               .For(v => v.BindTextColor())
               .To(vm => vm.OrderDirection)
               .WithConversion("QuicktradeDirectionToDirectionUIColor");

            set.Bind(DottedSeparator)
               .For(v => v.BindBackgroundColor())
               .To(vm => vm.OrderDirection)
               .WithConversion("QuicktradeDirectionToDirectionUIColor");
        }

        private void SetStyles()
        {
            ConfirmationQuantityAndPriceLabel.TextColor = SemanticColor.Text.InputDefault.ToUIColor();
            ConfirmationDirectionAndNameLabel.TextColor = SemanticColor.Text.InputDefault.ToUIColor();
        }

        /// <summary>
        /// The Outlet attribute lets the nib loader set each view by name, and each property just
        /// stores the view in its private field.
        /// </summary>
        [Outlet]
        private CiButton CancelButton
        {
            get => _cancelButton;
            set => _cancelButton = value;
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
        private CiButton SubmitButton
        {
            get => _submitButton;
            set => _submitButton = value;
        }

        /// <summary>
        /// Disposes and clears each outlet that is set, so a second call finds only nulls and does
        /// nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (CancelButton != null)
            {
                CancelButton.Dispose();
                CancelButton = null;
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

            if (SubmitButton != null)
            {
                SubmitButton.Dispose();
                SubmitButton = null;
            }
        }
    }

}
