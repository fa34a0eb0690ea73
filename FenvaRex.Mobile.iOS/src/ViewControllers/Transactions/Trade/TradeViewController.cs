/*
 * Runs the trade screen as a child presentation on the transaction base class, giving it the
 * designer's options table and turning off title binding. It hides the status bar on parent
 * changes, refreshes the order-info view on the main thread when the app is foregrounded, and
 * disposes the table on release.
 */
using System;
using Foundation;
using UIKit;
using FenvaRex.Mobile.Shared.Abstractions;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.DataAccessServices.Base;
using FenvaRex.Mobile.Core.Ioc;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.Services.Application;
using FenvaRex.Mobile.Core.ViewModelFactories;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewControllers.Chart.Base;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.Trade
{
    [MvxChildPresentation]
    [Register("TradeViewController")]
    public class TradeViewController : TransactionViewControllerBase<TradeViewModel>
    {
        #region Properties

        protected override UITableView OptionsTableView => TradeOptionsTableView;
        protected override bool ShouldBindTitle => false;

        #endregion Properties

        #region Outlets

        [Outlet]
        UITableView TradeOptionsTableView { get; set; }

        #endregion Outlets

        public override void DidMoveToParentViewController(UIViewController parent)
        {
            base.DidMoveToParentViewController(parent);
            // UIKit also calls this with a null parent on removal, so the status bar is hidden
            // then too.
            UIApplication.SharedApplication.StatusBarHidden = true;
        }

        void AppDelegateOnAppEnteredForeground(object sender, EventArgs e)
        {
            // UIKit views must be touched on the main thread, so the refresh is marshalled there.
            InvokeOnMainThread(() => { _tradeOrderInfoChangeableView.UpdateDynamicViews(); });
        }

        #region Dereference_Outlets

        void ReleaseDesignerOutlets()
        {
            if (TradeOptionsTableView != null)
            {
                TradeOptionsTableView.Dispose();
                TradeOptionsTableView = null;
            }
        }

        #endregion Dereference_Outlets
    }
}
