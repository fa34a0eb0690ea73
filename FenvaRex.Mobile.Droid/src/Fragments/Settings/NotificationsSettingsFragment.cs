/*
 * Lists notification settings as grouped sections in the shell's tab container. OnCreateView
 * attaches a settings adapter to the grouping recycler view and then binds the adapter's
 * ItemsSource to NotificationSettingsSections.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.TemplateSelectors;
using FenvaRex.Mobile.Droid.Util;

namespace FenvaRex.Mobile.Droid.Fragments.Settings
{
    [CiDetailPresentation(typeof(FenvaRex.Mobile.Core.ViewModels.ShellViewModel), place: Resource.Id.navigationTabFragmentContainer, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.NotificationsSettingsFragment")]
    public class NotificationsSettingsFragment : FragmentBase<NotificationSettingsViewModel>
    {
        SettingsAdapter _adapter;

        protected override int FragmentId => Resource.Layout.NotificationsSettingsFragment;

        protected override bool IsToolbarSeparatorVisible => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The adapter must exist before Bind, which targets it; the template selector picks a
            // row layout per settings item.
            _adapter = new SettingsAdapter(BindingContext, new SettingsTemplateSelector());
            var recyclerView = FindViewById<GroupingRecyclerView>(Resource.Id.groupingRecyclerView);
            recyclerView.SetAdapter(_adapter);

            Bind();

            return FragmentView;
        }

        private void Bind()
        {
            var set = CreateBindingSet();

            set.Bind(_adapter).For(a => a.ItemsSource).To(vm => vm.NotificationSettingsSections);
            // Without Apply the ItemsSource binding has no effect.
            set.Apply();
        }
    }
}
