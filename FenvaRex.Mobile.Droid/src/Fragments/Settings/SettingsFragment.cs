/*
 * Top-level settings page in the shell's tab container with a toolbar separator. A grouping
 * recycler view is fed by a settings adapter whose items are bound to the view model's
 * SectionItems.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.TemplateSelectors;
using FenvaRex.Mobile.Droid.Util;
using SOLRIRO.Settings.Application.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.Settings
{
    [CiDetailPresentation(typeof(FenvaRex.Mobile.Core.ViewModels.ShellViewModel), place: Resource.Id.navigationTabFragmentContainer, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.SettingsFragment")]
    public class SettingsFragment : FragmentBase<SettingsViewModel>
    {
        SettingsAdapter _adapter;
        protected override int FragmentId => Resource.Layout.SettingsFragment;

        protected override bool IsToolbarSeparatorVisible => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            
            // The adapter is created before Bind, which binds to it; the template selector picks a
            // layout per settings item.
            _adapter = new SettingsAdapter(BindingContext, new SettingsTemplateSelector());
            var recyclerView = FindViewById<GroupingRecyclerView>(Resource.Id.groupingRecyclerView);
            recyclerView.SetAdapter(_adapter);

            Bind();
            
            return FragmentView;
        }

        private void Bind()
        {
            var set = CreateBindingSet();

            set.Bind(_adapter).For(a => a.ItemsSource).To(vm => vm.SectionItems);
            // Apply activates the binding; without it the adapter gets no items.
            set.Apply();
        }
    }
}
