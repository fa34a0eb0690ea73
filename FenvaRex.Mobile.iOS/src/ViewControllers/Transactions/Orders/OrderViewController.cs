/*
 * Order entry screen on TransactionViewControllerBase; it gives the base its order options table
 * and turns off the base's title binding.
 */
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.Orders
{
    [MvxChildPresentation]
    [Register("OrderViewController")]
    public class OrderViewController : TransactionViewControllerBase<OrderViewModel>
    {
        protected override UITableView OptionsTableView => OrderOptionsTableView;

        /// <summary>
        /// False keeps the base class from binding the screen title for this screen.
        /// </summary>
        protected override bool ShouldBindTitle => false;

        [Outlet]
        UIView AmountView { get; set; }
        
        [Outlet]
        UITableView OrderOptionsTableView { get; set; }

        void ReleaseDesignerOutlets()
        {
        }
    }
}
