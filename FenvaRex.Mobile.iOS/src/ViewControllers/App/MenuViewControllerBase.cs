/*
 * Shows the menu as a table of option cells for a MenuViewModel. In ViewDidLoad, BeforeBinding
 * builds the adapter and rows, and then Bind routes row taps to the view model. The title-label
 * binding is turned off, and the navigation-bar underline is forced on. Each time the view
 * appears, the refer-a-friend cell is scrolled fully into view if it is among the visible cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.iOS.Controls.Account;
using FenvaRex.Mobile.iOS.Resources;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.App;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Base;
using FenvaRex.Mobile.iOS.Views;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding;
using UIKit;
using static System.String;

namespace FenvaRex.Mobile.iOS.ViewControllers.App
{
    /// <summary>
    /// Registered with the native name "MenuViewController", so the xib outlet MenuTableView is
    /// wired to this generic base.
    /// </summary>
    [Register("MenuViewController")]
    public class MenuViewControllerBase<TViewModel> : ViewControllerBase<TViewModel>
        where TViewModel: MenuViewModel
    {
        #region Constructors

        public MenuViewControllerBase()
        {
        }

        #endregion

        #region Class Variables

        AccountSwitcher _accountSwitcher;

        #endregion

        #region Properties

        [Outlet]
        UITableView MenuTableView { get; set; }

        /// <summary>
        /// With this false, the base still adds the title labels but does not bind their text to
        /// Title.
        /// </summary>
        protected override bool ShouldBindTitle
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Forces the underline on. ViewWillAppear then casts HostViewModel to
        /// INavigationHighlightViewModel, so the menu's host view model must implement it.
        /// </summary>
        protected override bool ShouldBindNavigationBarUnderline
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Methods

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);
            ShowSpotlightIfNeeded();
        }

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            // This runs before Bind in the base pipeline, so the adapter exists when Bind targets
            // it.
            UITableViewAdapter = new UITableViewAdapter(MenuTableView);
            UITableViewAdapter.Create<MenuViewItem, OptionTableViewCell>(this.CreateBindingSet<MenuViewControllerBase<TViewModel>, TViewModel>());

            // The list order is the row order. Menus the view model leaves null are dropped, so
            // with BackdoorStagingMenu null the table shows six rows.
            var items = new List<MenuViewItem>
            {
                ViewModel.SettingsMenu,
                ViewModel.ReferralsMenu,
                ViewModel.DocumentsMenu,
                ViewModel.AppSettingsMenu,
                ViewModel.BackdoorStagingMenu,
                ViewModel.ContactsMenu,
                ViewModel.LogoutMenu,
            }.Where(m => m != null);

            UITableViewAdapter.Set(items.ToList());
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            base.Bind(set);

            // Adds the tap binding to the shared set, which the base applies after Bind returns.
            set.Bind(UITableViewAdapter)
               .For(adapter => adapter.OnTap)
               .To(viewModel => viewModel.OnTap);
        }

        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            base.StyleViews(set);
        }

        /// <summary>
        /// Searches only the currently visible cells, so a refer-a-friend row that is scrolled off
        /// screen is not found and nothing happens. A null table short-circuits the whole chain to
        /// null.
        /// </summary>
        private void ShowSpotlightIfNeeded()
        {
            var referFriendCell = MenuTableView?.VisibleCells
                .OfType<OptionTableViewCell>()
                .ToList()
                .Find(cell => cell.AccessibilityIdentifier == AccessibilityIdentifierConstants.MenuOptionReferFriendMenuViewCell);

            if (referFriendCell == null)
            {
                return;
            }

            // Scrolls with animation so the cell's frame is fully on screen.
            MenuTableView.ScrollRectToVisible(referFriendCell.Frame, true);
        }
        #endregion

        private void ReleaseDesignerOutlets()
        {
            if (MenuTableView == null) return;

            MenuTableView.Dispose();
            MenuTableView = null;
        }
    }
}
