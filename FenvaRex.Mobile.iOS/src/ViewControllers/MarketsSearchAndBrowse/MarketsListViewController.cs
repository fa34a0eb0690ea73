/*
 * Shows markets in a table whose cells come from a registered nib. All setup happens in
 * BeforeBinding, after the base class's own step: fixed row sizing, cell registration and a
 * localised header title. The Bind override adds nothing beyond the base bindings.
 */
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.Controllers.Markets;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewControllers.Base.Interfaces;
using FenvaRex.Mobile.iOS.Views;
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.MarketsSearchAndBrowse
{
    [Register(nameof(MarketsListViewController))]
    public class MarketsListViewController :
        ViewControllerBase<MarketsPopularityTypeViewModel>,
        ISubscribedTableViewHolder
    {
        [Outlet]
        private UITableView MarketsTableView { get; set; }

        [Outlet]
        private MarketTableHeaderView TableHeaderView { get; set; }

        /// <summary>
        /// The base step runs first; the table is then configured in the same hook, not later in
        /// Bind.
        /// </summary>
        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            InitializeMarketsTableView();
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, MarketsPopularityTypeViewModel> set)
        {
            base.Bind(set);
        }

        private void InitializeMarketsTableView()
        {
            // Every row is a fixed 64 points tall, and section headers start from an estimated
            // height of 6.
            MarketsTableView.RowHeight = 64;
            MarketsTableView.EstimatedSectionHeaderHeight = 6;
            // Cells must be dequeued with MarketTableViewCell.Key, the key registered here, for
            // this nib to be used.
            MarketsTableView.RegisterNibForCellReuse(MarketTableViewCell.Nib, MarketTableViewCell.Key);

            // The header title is resolved through Localize from the key given here.
            TableHeaderView.SectionText = "SearchResultsTitle".Localize();
        }

        private void ReleaseDesignerOutlets()
        {
        }
    }
}
