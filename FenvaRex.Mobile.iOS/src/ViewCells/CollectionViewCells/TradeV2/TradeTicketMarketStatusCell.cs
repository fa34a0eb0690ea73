/*
 * Trade-ticket collection view cell with no Register attribute and no outlets. It declares only
 * private methods for initializing, styling, binding and constraining its views, and has no public
 * members of its own.
 */
using FenvaRex.Mobile.CoreViewModels.PriceInformation;
using FenvaRex.Mobile.iOS.CoryAddons.Helpers;
using FenvaRex.Mobile.iOS.CoryAddons.Constants.Colors;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Cory.Infrastructure;
using Foundation;
using UIKit;
using FenvaRex.Mobile.iOS.CoryAddons.Constants.Fonts;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.TradeV2
{
    public class TradeTicketMarketStatusCell : MvxCollectionViewCell
    {
        #region View

        void InitializeView() { }

        void StylesViews() { }

        void Bind() { }

        void SetupConstraints() { }

        #endregion
    }
}
