/*
 * Theme picker page in the shell's tab container that shows grouped settings rows. OnCreateView
 * creates a settings adapter, attaches it to the grouping recycler view and calls Bind. The
 * Bind(set) override adds the base bindings and then binds the adapter's ItemsSource to
 * SectionItems.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Theme.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.TemplateSelectors;
using FenvaRex.Mobile.Droid.Util;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;

namespace FenvaRex.Mobile.Droid.Fragments.Settings
{
    [CiDetailPresentation(typeof(ShellViewModel), place: Resource.Id.navigationTabFragmentContainer, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.SelectThemeFragment")]
    public class SelectThemeFragment : FragmentBase<SelectThemeViewModel>
    {
        private GroupingRecyclerView _recyclerView;
        private SettingsAdapter _adapter;
        protected override int FragmentId => Resource.Layout.SelectThemeFragment;

        protected override bool IsToolbarSeparatorVisible => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The adapter is created before Bind so that the binding below has a target.
            _adapter = new SettingsAdapter(BindingContext, new SettingsTemplateSelector());

            _recyclerView = FindViewById<GroupingRecyclerView>(Resource.Id.recycler_view);
            _recyclerView.SetAdapter(_adapter);
            Bind();
            return FragmentView;
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<SelectThemeViewModel>, SelectThemeViewModel> set)
        {
            // The base bindings are added first, then this page's list binding.
            base.Bind(set);
            // The list is bound rather than assigned, so updates of SectionItems reach it.
            set.Bind(_adapter).For(a => a.ItemsSource).To(vm => vm.SectionItems);
        }
    }
}
