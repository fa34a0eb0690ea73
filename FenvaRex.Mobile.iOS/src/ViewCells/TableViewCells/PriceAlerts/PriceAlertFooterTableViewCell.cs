/*
 * Footer row of the price-alert list, carrying an add-price-alert button. SetTexts gives the
 * button its localised title. BindCell applies a binding set against PriceAlertsFooterPO that
 * declares no bindings of its own.
 */
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Commands;
using FenvaRex.Mobile.Core.PresentationObjects.Orders;
using FenvaRex.Mobile.Core.PresentationObjects.Orders.PriceAlerts;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UTILITY;
using FenvaRex.Mobile.iOS.UTILITY.Animations;
using FenvaRex.Mobile.iOS.UTILITY.Commands.CommandInterfaces;
using FenvaRex.Mobile.Shared.Abstractions.Localisation;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;
using CoreAnimation;
using CoreGraphics;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.PriceAlerts {
    public class PriceAlertFooterTableViewCell : MvxTableViewCell
    {
		public static readonly NSString Key = new NSString("PriceAlertFooterTableViewCell");

        protected PriceAlertFooterTableViewCell(IntPtr handle) : base(handle)
		{
			
		}

        /// <summary>
        /// Other code can read the button, but only the cell can assign it.
        /// </summary>
        public UIButton AddPriceAlertButton { get; private set; }

		void Initialize()
        {
        }

		void BindCell()
		{
			var bindingSet = this.CreateBindingSet<PriceAlertFooterTableViewCell, PriceAlertsFooterPO>();
            // Applying an empty set attaches the set to the cell's data context but binds no
            // properties.
            bindingSet.Apply();
		}

        void SetTexts()
        {
            // The title is set for the Normal state, and other button states fall back to it.
            AddPriceAlertButton.SetTitle(StringConstants.AddPriceAlert, UIControlState.Normal);
        }
    }
}
