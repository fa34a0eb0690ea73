/*
 * Shows a failed market quick trade: DetailsLabel displays the IQuickTradeMarketPO's ErrorMessage,
 * and OkButton fires its OkCommand. The nib sets the outlets, AwakeFromNib applies accessibility
 * and the default label color, Bind wires the two bindings, and ReleaseDesignerOutlets disposes
 * the views.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.iOS.Helpers;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Resources.Theme;
using Foundation;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.QuickTrading
{
    [Register("MarketQuickTradeFailedTableViewCell")]
    public class MarketQuickTradeFailedTableViewCell : QuickTransactionTableViewCellBase
    {
        public static readonly NSString Key = new NSString(nameof(MarketQuickTradeFailedTableViewCell));
        public static readonly UINib Nib;

        private CiLabel _detailsLabel;
        private UIImageView _icon;
        private CiButton _okButton;

        static MarketQuickTradeFailedTableViewCell()
        {
            // Loaded once when the type is first used, so the nib name must match the class name.
            Nib = UINib.FromName(nameof(MarketQuickTradeFailedTableViewCell), NSBundle.MainBundle);
        }
        
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Only the button gets the accessibility category.
            OkButton.UseAccessibilityCategory();

            SetStyles();
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<QuickTransactionTableViewCellBase, IQuickTradeMarketPO> set)
        {
            // ErrorMessage is bound with no converter, so the label shows the string exactly as
            // the presentation object supplies it.
            set.Bind(DetailsLabel)
               .To(vm => vm.ErrorMessage);

            set.Bind(OkButton)
               .For("BindButtonClick")
               .To(vm => vm.OkCommand);
        }

        private void SetStyles()
        {
            // Nothing in Bind sets this label's color, so this default stays in place.
            DetailsLabel.TextColor = SemanticColor.Text.InputDefault.ToUIColor();
        }

        [Outlet]
        private CiLabel DetailsLabel
        {
            get => _detailsLabel;
            set => _detailsLabel = value;
        }

        [Outlet]
        private UIImageView Icon
        {
            get => _icon;
            set => _icon = value;
        }

        [Outlet]
        private CiButton OkButton
        {
            get => _okButton;
            set => _okButton = value;
        }

        /// <summary>
        /// Checks each outlet for null before disposing it and then clears the property, so calling
        /// this again does no harm.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (DetailsLabel != null)
            {
                DetailsLabel.Dispose();
                DetailsLabel = null;
            }

            if (Icon != null)
            {
                Icon.Dispose();
                Icon = null;
            }

            if (OkButton != null)
            {
                OkButton.Dispose();
                OkButton = null;
            }
        }
    }
}
