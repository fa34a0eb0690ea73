/*
 * Nib-loaded trade-ticket collection view cell that exposes a segmented list selector, a decimal
 * quantity input and a stack view as outlets. Private Bind and SetStyles methods sit alongside
 * AwakeFromNib.
 */
using FenvaRex.Mobile.CoreViewModels.OrdersPositions;
using FenvaRex.Mobile.Cory.Infrastructure;
using UIKit;
using Foundation;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.CoryAddons.Constants.Colors;
using FenvaRex.Mobile.iOS.CoryAddons.Constants.Fonts;
using FenvaRex.Mobile.iOS.CoryAddons.Constants.Texts;
using FenvaRex.Mobile.iOS.CoryAddons.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.iOS.CoryAddons.Services.UI.SafeArea.Interfaces;
using MvvmCross;
using FenvaRex.Mobile.iOS.Helpers;
using FenvaRex.Mobile.CoreViewModels.TradeTicket.ViewModels;
using FenvaRex.Mobile.Framework;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.TradeV2
{
    /// <summary>
    /// Registers under the class name so a nib can create instances by that name.
    /// </summary>
    [Register(nameof(TradeTicketMarketOrderCell))]
    public class TradeTicketMarketOrderCell : MvxCollectionViewCell
    {
        #region Outlets
        
        [Outlet]
        CiListSelectorSegmentedControlView MarketOrderSegmentedControl { get; set; }
        
        [Outlet]
        CiDecimalTextInput QuantityEntry { get; set; }

        [Outlet]
        UIStackView StackView { get; set; }

        #endregion
        
        #region View

        public override void AwakeFromNib() { }
        #endregion

        #region View helper

        void ReleaseDesignerOutlets() { }

        void Bind() { }

        void SetStyles() { }

        #endregion
    }
}
