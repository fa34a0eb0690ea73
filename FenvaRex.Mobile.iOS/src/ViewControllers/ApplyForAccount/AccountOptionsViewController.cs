/*
 * Shows account options as a table of option cells under the view model's header, with row taps
 * routed to OnTap. Before each appearance, it queues a forced spotlight payload for this screen
 * ahead of the base appearance logic.
 */
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount;
using FenvaRex.Mobile.iOS.Controls.Base;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.ApplyForAccount;
using FenvaRex.Mobile.iOS.Views;
using CoreGraphics;
using ModularisationBucket.Application.Abstraction.Contracts;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.ApplyForAccount
{
    public partial class AccountOptionsViewController : ViewControllerBase<AccountOptionsViewModel>
    {
        #region Constants

        private const int TableViewFooterHeight = 25;
        private const int TableViewEstimatedRowHeight = 250;

        #endregion

        public override void ViewWillAppear(bool animated)
        {
            // Runs before base.ViewWillAppear, so the forced payload is queued before the base
            // sets the active payload from the route data. This is skipped when no spotlight
            // interactor resolves.
            SpotlightInteractor?.AddForceShowPayload(new AccountOptionsSpotlightPayload());

            base.ViewWillAppear(animated);
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, AccountOptionsViewModel> set)
        {
            base.Bind(set);
            
            UITableViewAdapter = new UITableViewAdapter(AccountOptionsTableView);

            // The static header is passed with the cell type, so the table renders it above the
            // option rows.
            UITableViewAdapter.Create<AccountOptionItemModel, AccountOptionTableViewCell>(this.CreateBindingSet<AccountOptionsViewController, AccountOptionsViewModel>(), AccountOptionsViewModel.AccountOptionsHeader);

            UITableViewAdapter.Set(ViewModel.AccountOptionSelectionItems);

            // Added to the shared set after base.Bind, and applied by the base once Bind returns.
            set.Bind(UITableViewAdapter).For(adapter => adapter.OnTap).To(viewModel => viewModel.OnTap);
        }
    }
}
