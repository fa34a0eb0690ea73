/*
 * Generic page that lists the values of an enum-backed options view model and reports the tapped
 * option back to it. BeforeBind creates the adapter and attaches it to the recycler view.
 * Bind(set) wires the adapter's items to Options and its item clicks to SelectedCommand. Concrete
 * fragments only fix T and TEnum.
 */
using Android.OS;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.AppSettings.Abstractions;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Resources;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Views;
using System;

namespace FenvaRex.Mobile.Droid.Fragments.Settings
{
    [CiDetailPresentation(typeof(ShellViewModel), place: Resource.Id.navigationTabFragmentContainer, AddToBackStack = true)]
    public class OptionsFragmentBase<T, TEnum> : FragmentBase<T> where T : OptionsViewModelBase<TEnum> where TEnum : Enum
    {
        private OptionsAdapter _adapter;

        protected override int FragmentId => Resource.Layout.OptionsFragment;

        protected override bool IsToolbarSeparatorVisible => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            Bind();
            return FragmentView;
        }

        protected override void BeforeBind()
        {
            // Bind(set) targets _adapter, so the adapter has to be created here before binding.
            _adapter = new OptionsAdapter(BindingContext);
            var recyclerView = FindViewById<MvxRecyclerView>(Resource.Id.optionsRecyclerView);
            recyclerView.SetAdapter(_adapter);
        }

        protected override void SetupColors() => FragmentView.SetBackgroundColor("primaryBackgroundColor");

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<T>, T> set)
        {
            set.Bind(_adapter).For(a => a.ItemsSource).To(vm => vm.Options);
            // ItemClick is bound as a command, so a tap passes the tapped item to SelectedCommand.
            set.Bind(_adapter).For(a => a.ItemClick).To(vm => vm.SelectedCommand);
        }
    }
}
