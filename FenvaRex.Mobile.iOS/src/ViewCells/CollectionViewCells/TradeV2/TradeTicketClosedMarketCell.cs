/*
 * Trade-ticket collection view cell declared without a Register attribute or nib outlets. Its
 * members are all private: Initialize, Bind, and helpers that initialize fields, set up
 * constraints and set view properties.
 */
using FenvaRex.Mobile.CoreViewModels.PriceInformation;
using FenvaRex.Mobile.iOS.CoryAddons.Helpers;
using FenvaRex.Mobile.iOS.CoryAddons.Constants.Colors;
using UIKit;
using FenvaRex.Mobile.Cory.Infrastructure;
using Foundation;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Common;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.iOS.CoryAddons.Extensions;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.TradeV2
{
    public class TradeTicketClosedMarketCell : MvxCollectionViewCell
    {
        #region View

        void Initialize() { }

        void Bind() { }

        #endregion

        #region View helper

        void InitializeFields() { }

        void SetupConstraints() { }

        void TrySetupViewProperties() { }

        /// <summary>
        /// Receives its IMarketWorkingHoursPO as a parameter, so the caller decides which data
        /// context gets applied to the views.
        /// </summary>
        void SetupViewProperties(IMarketWorkingHoursPO dataContext) { }

        #endregion
    }
}
