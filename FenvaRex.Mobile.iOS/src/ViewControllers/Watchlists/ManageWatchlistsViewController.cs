/*
 * Shows the user's watchlists in a table for managing them, presented as a modal detail screen.
 * ViewDidLoad sets up the navigation bar with the view model's title. Bind creates a
 * ManageWatchlistsTableViewSource that holds the delete, edit and select commands. It binds the
 * source's items and permissions from the view model, then attaches the source to the table and
 * reloads it.
 */
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.Views;
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;
using SOLRIRO.Watchlists.Application.ViewModels;

namespace FenvaRex.Mobile.iOS.ViewControllers.Watchlists
{
    [Register(nameof(ManageWatchlistsViewController))]
    public class ManageWatchlistsViewController
        : DetailViewControllerBase<ManageWatchlistsViewModel>
    {
        private UIBarButtonItem _addButton;

        #region UI Elements
#pragma warning disable CS0649
        [Outlet] private UIView ContainerView { get; set; }
        [Outlet] private UITableView WatchlistsTableView { get; set; }
#pragma warning restore CS0649
        #endregion

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            // IsModal is passed to the navigation bar setup, and the identifier is attached to the
            // title for UI automation.
            var viewControllerSettings = new ViewControllerSettings(ViewModel.Title)
            {
                AccessibilityIdentifier = AccessibilityIdentifiers.ManageWatchlistsTitle,
                    IsModal = true
            };
            SetupNavigationBar(viewControllerSettings);
        }

        protected override void BeforeBinding()
        {
            base.BeforeBinding();
            // Keeps content from extending under the bars, so the table starts below the
            // navigation bar.
            EdgesForExtendedLayout = UIRectEdge.None;
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, ManageWatchlistsViewModel> set)
        {
            base.Bind(set);

            var source = new ManageWatchlistsTableViewSource(this, ViewModel.DeleteWatchlistCommand, ViewModel.EditWatchlistCommand,
                ViewModel.SelectedWatchlistCommand);

            set.Bind(source)
                    .For(vs => vs.ItemsSource)
                    .To(vm => vm.WatchlistMarkets);

            // There is no For clause, so WatchlistPermissions goes to the source's default binding
            // property.
            set.Bind(source).To(vm => vm.WatchlistPermissions);

            // The source is attached only after its bindings are declared, and the reload makes
            // the table query it at once.
            WatchlistsTableView.Source = source;
            WatchlistsTableView.ReloadData();
        }
    }
}
