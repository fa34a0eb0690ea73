/*
 * Provides a nib-backed collection cell exposed to the Objective-C runtime under its class name.
 * It has outlets for decimal price and quantity inputs and for an order expiry options view.
 */
using MvvmCross.Platforms.Ios.Binding.Views;
using ObjCRuntime;
using Foundation;
using UIKit;
using CoreGraphics;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Core.Constants.Controls;
using FenvaRex.Mobile.Core.Constants.Controls.TabsView;
using FenvaRex.Mobile.Core.Constants.Transaction.OrderExpiryOptions;
using FenvaRex.Mobile.Core.Constants.Transaction.OrderTypes;
using FenvaRex.Mobile.Core.Models.Transactions;
using FenvaRex.Mobile.Core.Models.Transactions.OrderExpiryOptions;
using FenvaRex.Mobile.Core.ViewModels.Transaction;
using FenvaRex.Mobile.Core.ViewModels.Transaction.OrderingHandlers;
using FenvaRex.Mobile.iOS.Controls.Transactions;
using FenvaRex.Mobile.iOS.Services.Charts.SeriesRenderingServices;
using FenvaRex.Mobile.iOS.Services.UI;
using FenvaRex.Mobile.iOS.UILibrary.Buttons;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.TradeV2
{
	[Register("TradeTicketStopLimitOrderCell")]
	public class TradeTicketStopLimitOrderCell : MvxCollectionViewCell
	{
		/// <summary>
		/// Runs once per type, before its first use.
		/// </summary>
		static TradeTicketStopLimitOrderCell()
		{
		}

		/// <summary>
		/// Each Outlet property is connected from the nib by name and stays set until
		/// ReleaseDesignerOutlets clears it.
		/// </summary>
		[Outlet]
		OrderExpiryOptionsView OrderExpiryOptionsView { get; set; }

		[Outlet]
		CiDecimalTextInput PriceInputField { get; set; }

		[Outlet]
		CiDecimalTextInput QuantityInputField { get; set; }

		/// <summary>
		/// Disposes and nulls each outlet that is still set. Skipping null outlets means a repeat
		/// call releases nothing twice.
		/// </summary>
		void ReleaseDesignerOutlets()
		{
			if (OrderExpiryOptionsView != null) {
				OrderExpiryOptionsView.Dispose ();
				OrderExpiryOptionsView = null;
			}

			if (PriceInputField != null) {
				PriceInputField.Dispose ();
				PriceInputField = null;
			}

			if (QuantityInputField != null) {
				QuantityInputField.Dispose ();
				QuantityInputField = null;
			}
		}
	}
}
