/*
 * Nib-loaded trade-ticket collection view cell whose only outlet is a decimal quantity input. It
 * is registered under its class name so the nib can create it, and its styling and binding methods
 * are private.
 */
using FenvaRex.Mobile.CoreViewModels.OrdersPositions;
using FenvaRex.Mobile.Cory.Infrastructure;
using UIKit;
using Foundation;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.CoryAddons.Constants.Colors;
using FenvaRex.Mobile.iOS.CoryAddons.Extensions;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.iOS.CoryAddons.Constants.Texts;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.CoreViewModels.TradeTicket.Phases.PreFilled;
using FenvaRex.Mobile.CoreViewModels.MarketIndependentViewModels;
using FenvaRex.Mobile.iOS.UILibrary.ListSelector;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.CoreViewModels.TradeTicket.ViewModels;
using FenvaRex.Mobile.Framework;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.TradeV2
{
    [Register(nameof(TradeTicketRFQOrderCell))]
    public class TradeTicketRFQOrderCell : MvxCollectionViewCell
    {
        #region Outlets

        /// <summary>
        /// Private like every outlet here, so the quantity input is reachable from other code only
        /// through members of this class. It is null until the nib connects it.
        /// </summary>
        [Outlet]
        CiDecimalTextInput QuantityInputField { get; set; }

        #endregion

        #region View

        public override void AwakeFromNib() { }

        void SetStyles() { }

        void Bind() { }

        #endregion

        #region View helper

        void ReleaseDesignerOutlets() { }

        #endregion
    }
}
