/*
 * Shows the chart settings as sections in a grouping recycler view and redraws the list whenever
 * the view model raises its refresh-section interaction. OnCreateView builds the adapter from the
 * fragment's binding context and a settings template selector, attaches it to the recycler view,
 * then binds. Binding makes the adapter's items follow ChartSettingsSections and pushes the view
 * model's RefreshSectionInteraction one way into this fragment's property. The property setter,
 * AttachEvents and DetachEvents together keep OnRefreshSectionRequested subscribed only to the
 * current interaction, and only once.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.TemplateSelectors;
using FenvaRex.Mobile.Droid.TemplateSelectors.Settings;
using FenvaRex.Mobile.Droid.Utilities;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using SOLRIRO.Charts.Application.ViewModels.ChartSettings;
using SOLRIRO.Charts.Contracts.Models.ChartSettings;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.Settings
{
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.CenterContentContainer,
        enterAnimation: Resource.Animation.abc_fade_in_tt,
        exitAnimation: Resource.Animation.abc_slide_out_bottom_tt,
        popEnterAnimation: Resource.Animation.abc_fade_in_tt,
        popExitAnimation: Resource.Animation.abc_slide_out_bottom_tt,
        popBackAnimation: MvxPopBackStack.Inclusive,
        AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.ChartSettingsFragment")]
    public class ChartSettingsFragment : FragmentBase<ChartSettingsViewModel>
    {
        private SettingsAdapter _adapter;
        
        /// <summary>
        /// Holds the interaction the handler is subscribed to, so the setter and DetachEvents can
        /// unsubscribe from that same instance.
        /// </summary>
        private ICiInteraction<int> _refreshSectionInteraction;
        public ICiInteraction<int> RefreshSectionInteraction
        {
            get => _refreshSectionInteraction;
            set
            {
                if (_refreshSectionInteraction == value)
                {
                    return;
                }
                // Unsubscribes from the old interaction before replacing it, so a replaced
                // interaction can no longer trigger a redraw here.
                _refreshSectionInteraction?.Let(it => it.Requested -= OnRefreshSectionRequested);
                _refreshSectionInteraction = value;
                value?.Let(it =>
                {
                    // Removes before adding, so the handler stays attached once even if
                    // AttachEvents has already subscribed it.
                    it.Requested -= OnRefreshSectionRequested;
                    it.Requested += OnRefreshSectionRequested;
                });
            }
        }

        protected override int FragmentId => Resource.Layout.v2_fragment_settings_chart;

        protected override bool IsToolbarSeparatorVisible => true;
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            
            // The adapter must exist before Bind runs, because the binding set targets _adapter's
            // ItemsSource.
            _adapter = new SettingsAdapter((IMvxAndroidBindingContext)BindingContext, new SettingsTemplateSelector());
            var recyclerView = FindViewById<GroupingRecyclerView>(Resource.Id.ChartsSettings);
            recyclerView.SetAdapter(_adapter);
            Bind();
            return FragmentView;
        }

        protected override void AttachEvents()
        {
            base.AttachEvents();
            // Re-subscribes when events are attached again after DetachEvents, using
            // remove-then-add to avoid a second subscription.
            _refreshSectionInteraction?.Let(it =>
            {
                it.Requested -= OnRefreshSectionRequested;
                it.Requested += OnRefreshSectionRequested;
            });
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();
            _refreshSectionInteraction?.Let(it => it.Requested -= OnRefreshSectionRequested);
        }

        private void Bind()
        {
            var set = CreateBindingSet();

            set.Bind(_adapter).For(a => a.ItemsSource).To(vm => vm.ChartSettingsSections);

            set.Bind(this).For(v => v.RefreshSectionInteraction)
                .To(vm => vm.RefreshSectionInteraction)
                .Mode(MvxBindingMode.OneWay);

            set.Apply();
        }

        private void OnRefreshSectionRequested(object sender, MvxValueEventArgs<int> e)
        {
            // The section index carried in e is not used; every row is redrawn, not just the
            // requested section.
            _adapter.NotifyDataSetChanged();
        }
    }
}
