/*
 * Row shown after a quick trade succeeds, with the market name, a summary of the trade, the market
 * icon and an OK button. The base class builds the binding set and calls Bind, so these bindings
 * only exist once RefreshBindings has run. AwakeFromNib handles the one-time work of colouring the
 * title and turning on touches.
 */
using System;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UTILITY.Animations;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions.Interfaces;
using FFImageLoading.Cross;
using FFImageLoading.Extensions;
using FFImageLoading.Work;
using FFImageLoading;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.QuickTrading
{
    [Register("MarketQuickTradeSuccessTableViewCell")]
    public class MarketQuickTradeSuccessTableViewCell : QuickTransactionTableViewCellBase
    {
        public static readonly NSString Key = new NSString("MarketQuickTradeSuccessTableViewCell");
        public static readonly UINib Nib;

        static MarketQuickTradeSuccessTableViewCell()
        {
            Nib = UINib.FromName("MarketQuickTradeSuccessTableViewCell", NSBundle.MainBundle);
        }

        protected MarketQuickTradeSuccessTableViewCell(IntPtr handle)
            : base(handle)
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            SetStyles();

            UserInteractionEnabled = true;
        }

        /// <summary>
        /// Every lambda is static, so none of them can capture the cell. The values come from the
        /// cell's IQuickTradeMarketPO data context.
        /// </summary>
        protected override void Bind(MvxFluentBindingDescriptionSet<QuickTransactionTableViewCellBase, IQuickTradeMarketPO> set)
        {
            set.Bind(MarketNameLabel)
                .To(static vm => vm.MarketName);

            // Binds to the whole presentation object so the label can join two of its values. For
            // example, a trade value of 10 and a price of 1.2345 give "10 @ 1.2345", and a null
            // object gives " @ ".
            set.Bind(DetailsLabel)
                .To(static vm => vm)
                .WithConversion<GenericValueConverter<IQuickTradeMarketPO, string>>(
                    new Func<IQuickTradeMarketPO, string>(
                        static vm =>
                        {
                            return $"{vm?.CurrentTradeValue} @ {vm?.CurrentPrice}";
                        }));

            // The target property is named by a string, so a wrong or renamed ImagePath only shows
            // up at run time.
            set.Bind(Icon)
                .For("ImagePath")
                .To(static vm => vm.IconUri);

            // BindCommand ties the button's tap to OkCommand.
            set.Bind(OkButton)
                .For(static b => b.BindCommand())
                .To(static vm => vm.OkCommand);
        }

        private void SetStyles()
        {
            // The colour is read from whatever theme is active when the nib wakes, and nothing
            // here sets it again later.
            TitleLabel.TextColor = UiTheme.CurrentTheme.SubTextColour;
        }

        [Outlet]
        private CiLabel DetailsLabel { get; set; }

        [Outlet]
        private UIImageView Icon { get; set; }

        [Outlet]
        private CiLabel MarketNameLabel { get; set; }

        [Outlet]
        private CiButton OkButton { get; set; }

        [Outlet]
        private CiLabel TitleLabel { get; set; }
        
        /// <summary>
        /// Disposes each outlet and sets it to null. The null! only silences the nullable-reference
        /// warning when null is assigned.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (TitleLabel is not null)
            {
                TitleLabel.Dispose();
                TitleLabel = null!;
            }

            if (MarketNameLabel is not null)
            {
                MarketNameLabel.Dispose();
                MarketNameLabel = null!;
            }

            if (DetailsLabel is not null)
            {
                DetailsLabel.Dispose();
                DetailsLabel = null!;
            }

            if (Icon is not null)
            {
                Icon.Dispose();
                Icon = null!;
            }

            if (OkButton is not null)
            {
                OkButton.Dispose();
                OkButton = null!;
            }
        }
    }
}
