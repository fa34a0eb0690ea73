/*
 * Shows a market analysis screen as a grouped list of setting-style sections. The generic base
 * lets FragmentBase inflate the layout, attaches a SettingsAdapter that picks row templates
 * through SettingsTemplateSelector, and binds the adapter's items to the view model's
 * SectionItems. MarketAnalysisFragment only adds the presentation attribute and Java registration
 * for MarketAnalysisViewModel.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Fragments.Settings;
using FenvaRex.Mobile.Droid.TemplateSelectors;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.Markets
{
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.details_frame, false,
        enterAnimation: Resource.Animation.fragment_slide_enter_left, exitAnimation: Resource.Animation.fragment_slide_exit_left,
        popEnterAnimation: Resource.Animation.fragment_slide_enter_left, popExitAnimation: Resource.Animation.fragment_slide_exit_left,
        popBackStack: MvxPopBackStack.Yes, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments." + nameof(MarketAnalysisFragment))]
    public class MarketAnalysisFragment : MarketAnalysisFragmentBase<MarketAnalysisViewModel>
    {  
    }

    /// <summary>
    /// Any view model implementing IMarketAnalysisViewModel can reuse this layout and the
    /// SectionItems binding.
    /// </summary>
    public class MarketAnalysisFragmentBase<TViewModel> : FragmentBase<TViewModel>
        where TViewModel : class, Core.ViewModels.Interfaces.IMarketAnalysisViewModel
    {
        private SettingsAdapter _adapter;
        
        protected override int FragmentId => Resource.Layout.fragment_market_analysis;
        protected override bool IsToolbarSeparatorVisible => true;

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The adapter is given the fragment's BindingContext so its rows bind in the same
            // context. It must exist before Bind runs, because Bind targets _adapter.
            _adapter = new SettingsAdapter(BindingContext, new SettingsTemplateSelector());
            var rvSettings = this.FindViewById<GroupingRecyclerView>(Resource.Id.rv_settings_options)!;
            rvSettings.SetAdapter(_adapter);
            Bind();

            return FragmentView;
        }
        
        private void Bind()
        {
            var fluentBindingSet = CreateBindingSet();
            // Rows update through the adapter's ItemsSource whenever SectionItems changes on the
            // view model.
            fluentBindingSet.Bind(_adapter).For(a => a.ItemsSource).To(vm => vm.SectionItems);
            fluentBindingSet.Apply();
        }
    }
}
