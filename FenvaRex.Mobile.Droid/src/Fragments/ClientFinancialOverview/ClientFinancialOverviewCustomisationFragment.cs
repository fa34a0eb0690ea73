/*
 * Shows a dialog where the user reorders client financial overview options, with a header view
 * above the list acting as a preview. OnCreateView lets the base class build FragmentView, then
 * sets up the recycler view and its bindings. The header view is looked up in BeforeBinding, and
 * the binding set in SetUpCfoOptionsRecyclerView binds its DataContext, so it relies on that
 * lookup having already happened. The header is disposed and released in OnDestroyView.
 */
using Android.OS;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Attributes.Commands;
using FenvaRex.Mobile.Core.ViewModels.ClientFinancialOverview;
using FenvaRex.Mobile.Droid.Adapters.ClientFinancialOverview;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Decorators;
using FenvaRex.Mobile.Droid.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using FenvaRex.Mobile.Droid.TemplateSelectors.ClientFinancialOverview;
using FenvaRex.Mobile.Droid.Extensions;
using Android.Views.Animations;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Droid.Controls.ClientFinancialOverview;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.Enums.ClientFinancialOverview;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Controls.Account;
using FenvaRex.Mobile.Droid.Converters.ClientFinancial;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Droid.Fragments.ClientFinancialOverview
{
    [CiDialogPresentation(
        animationEnter: Resource.Animation.fenvarex_fade_in,
        animationExit: Resource.Animation.fenvarex_fade_out,
        animationPopEnter: Resource.Animation.fenvarex_fade_in,
        animationPopExit: Resource.Animation.fenvarex_fade_out,
        activityHostViewModelType: typeof(ShellViewModel),
        addToBackStack: true,
        cancelable: true)]
    public class ClientFinancialOverviewCustomisationFragment : DialogFragmentBase<ClientFinancialOverviewCustomisationViewModel>
    {
        /// <summary>
        /// Top margin handed to TopMarginItemDecoration for every row of the options list, in
        /// whatever unit that decoration uses.
        /// </summary>
        private const int RecyclerItemTopMargin = 4;
        /// <summary>
        /// Preview header view, assigned in BeforeBinding and disposed and nulled in OnDestroyView.
        /// </summary>
        private ClientFinancialOverviewHeaderView _cfo;

        protected override int FragmentId => Resource.Layout.fragment_client_financial_overview_customisation;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call produces FragmentView, which the recycler setup below searches, so it
            // has to come first.
            base.OnCreateView(inflater, container, savedInstanceState);

            SetUpCfoOptionsRecyclerView();
            
            return FragmentView;
        }
        public override void OnDestroyView()
        {
            // The null-conditional lets teardown run even when the field was never assigned or was
            // already cleared.
            _cfo?.Dispose();
            _cfo = null;

            base.OnDestroyView();
        }

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            _cfo = FindViewById<ClientFinancialOverviewHeaderView>(Resource.Id.headerSampleClientFinancialOverviewView);
            // Themes the preview border with a colour key and a style key, both passed as strings.
            _cfo.SetBorderTheme("cfoSettingPreviewBorderColor", "4_1");
        }

        private void SetUpCfoOptionsRecyclerView()
        {
            // The template selector decides the row layout for each option item the adapter shows.
            var clientFinancialOverviewCustomisationAdapter = new ClientFinancialOverviewCustomisationAdapter(BindingContext)
            {
                ItemTemplateSelector = new ClientFinancialOverviewCustomisationOptionsTemplateSelector()
            };

            var clientFinancialOverviewCustomisation = FragmentView.FindViewById<MvxRecyclerView>(Resource.Id.mvxRecyclerViewClientFinancialOverviewCustomisation);
            clientFinancialOverviewCustomisation.AddItemDecoration(new TopMarginItemDecoration(RecyclerItemTopMargin));
            clientFinancialOverviewCustomisation.SetAdapter(clientFinancialOverviewCustomisationAdapter);
            // The touch helper goes on after SetAdapter so it works against this list and its
            // current adapter.
            clientFinancialOverviewCustomisationAdapter.AttachTouchHelperToRecyclerView(clientFinancialOverviewCustomisation);

            var set = this.CreateBindingSet<ClientFinancialOverviewCustomisationFragment, ClientFinancialOverviewCustomisationViewModel>();
            set.Bind(clientFinancialOverviewCustomisationAdapter).For(p => p.ItemsSource).To(vm => vm.ClientFinancialOverviewOptions);
            // Connects the adapter's UpdateOptionsOrder to the view model's, so order changes made
            // in the list reach the view model.
            set.Bind(clientFinancialOverviewCustomisationAdapter).For(p => p.UpdateOptionsOrder).To(vm => vm.UpdateOptionsOrder);
            // The preview header takes its data from the view model's header object, not from the
            // fragment's binding context.
            set.Bind(_cfo).For(v => v.DataContext).To(vm => vm.ClientFinancialOverviewHeaderPO);
            // None of the bindings above take effect until Apply runs.
            set.Apply();
        }
    }
}
