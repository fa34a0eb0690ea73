/*
 * Shows ledger report entries in a recycler view, with an empty-state view for when there are
 * none. The adapter raises ItemWillBeDisplayed with an int, which the fragment forwards to the
 * view model's command for requesting more entries. The list and the empty state's visibility are
 * bound one-way from the view model, while the empty state's image and localized header are set in
 * code.
 */
using System.Linq.Expressions;
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.Droid.Adapters.Menu;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.Common;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.Fragments.Menu
{
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.details_frame, false,
        enterAnimation: Resource.Animation.fragment_slide_enter_left, exitAnimation: Resource.Animation.fragment_slide_exit_left,
        popEnterAnimation: Resource.Animation.fragment_slide_enter_left, popExitAnimation: Resource.Animation.fragment_slide_exit_left,
        popBackStack: MvxPopBackStack.Yes, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments." + nameof(LedgerReportFragment))]
    public class LedgerReportFragment : FragmentBase<LedgerReportViewModel>
    {
        private LedgerReportsAdapter _ledgerReportsAdapter;
        
        /// <summary>
        /// Both views are resolved on every access, so they are valid only once the layout exists.
        /// </summary>
        private CiRecyclerView LedgerReportsRecyclerView => this.FindViewById<CiRecyclerView>(Resource.Id.LedgerReportsRecyclerView)!;
        private EmptyStateView EmptyStateView => this.FindViewById<EmptyStateView>(Resource.Id.emptyStateView)!;

        protected override int FragmentId => Resource.Layout.fragment_ledger_report;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View root = base.OnCreateView(inflater, container, savedInstanceState);
            
            // The adapter is created and subscribed before Bind, whose override binds this
            // adapter's ItemsSource.
            _ledgerReportsAdapter = new LedgerReportsAdapter(BindingContext);
            _ledgerReportsAdapter.ItemWillBeDisplayed += OnItemWillBeDisplayed;
            LedgerReportsRecyclerView.SetAdapter(_ledgerReportsAdapter);
            // HasFixedSize tells RecyclerView that changes to the items do not change its own
            // size, so it can skip relayout.
            LedgerReportsRecyclerView.HasFixedSize = true;
            
            Bind();
            
            return root;
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<LedgerReportViewModel>, LedgerReportViewModel> set)
        {
            base.Bind(set);
            
            // OneWay means values flow only from the view model to the adapter, never back.
            set.Bind(_ledgerReportsAdapter).For(adapter => adapter.ItemsSource).To((LedgerReportViewModel vm) => vm.LedgerReportPOs).OneWay();
            set.Bind(EmptyStateView).For(view => view.Visibility).To(vm => vm.IsEmptyStateVisible).WithConversion<MvxVisibilityValueConverter>().OneWay();
            // The empty state's image is set by name in code rather than through a binding.
            EmptyStateView.ImageName = "Ledger_Report_124";
        }

        protected override void SetupTexts()
        {
            base.SetupTexts();
            // The header text comes from the view model's localization provider under the
            // NoTransactionsToDisplay key.
            EmptyStateView.Header = ViewModel.LocalizationProvider["NoTransactionsToDisplay"];
        }

        /// <summary>
        /// The event's int is passed on as the command parameter. Because the handler is async
        /// void, the adapter's event call returns without waiting for the request.
        /// </summary>
        private async void OnItemWillBeDisplayed(object sender, int e)
        {
            await ViewModel.RequestMoreLedgerReportPOsIfNeededCommand.ExecuteAsync(e);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // The null check covers a view that is destroyed before OnCreateView created an
            // adapter. Unsubscribing keeps a later view from leaving the old handler attached.
            if (_ledgerReportsAdapter != null)
            {
                _ledgerReportsAdapter.ItemWillBeDisplayed -= OnItemWillBeDisplayed;
            }
        }
    }
}
