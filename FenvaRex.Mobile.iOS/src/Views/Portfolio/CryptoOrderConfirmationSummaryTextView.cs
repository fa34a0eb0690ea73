/*
 * Subclass of TradeOrderSummaryTextView whose only override builds a binding set typed to
 * CryptoPlaceOrderTransactionDetailsViewController and applies it without adding any bindings.
 */
using System.ComponentModel;
using FenvaRex.Mobile.Core.Enums.Showroom.Instruments;
using FenvaRex.Mobile.Core.Interfaces.Features.Trading.Orders.Settings;
using FenvaRex.Mobile.Domain.Entities;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Converters;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Views.Providers;
using FenvaRex.Mobile.iOS.Views.Providers.Modes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views.Portfolio
{
    /// <summary>
    /// Most of settings are set for StackViewProviders
    /// </summary>
    [DesignTimeVisible(true)]
    public class CryptoOrderConfirmationSummaryTextView : TradeOrderSummaryTextView
    {
        /// <summary>
        /// Replaces the base Bind without calling it. Because Apply runs on an empty set, this
        /// method creates no bindings.
        /// </summary>
        protected override void Bind()
        {
            var set = this.CreateBindingSet<CryptoOrderConfirmationSummaryTextView, CryptoPlaceOrderTransactionDetailsViewController>();

            set.Apply();
        }
    }
}
