/*
 * Shows the support screen as a recycler view whose rows come from the view model's Items and are
 * rendered by a SupportAdapter. OnCreateView lets the base inflate the layout, attaches the
 * adapter and then binds it.
 */
using System.Linq.Expressions;
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Fragments.Settings;
using FenvaRex.Mobile.Droid.TemplateSelectors;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;

namespace FenvaRex.Mobile.Droid.Fragments.Menu
{
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.details_frame, false,
        enterAnimation: Resource.Animation.fragment_slide_enter_left, exitAnimation: Resource.Animation.fragment_slide_exit_left,
        popEnterAnimation: Resource.Animation.fragment_slide_enter_left, popExitAnimation: Resource.Animation.fragment_slide_exit_left,
        popBackStack: MvxPopBackStack.Yes, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments." + nameof(SupportFragment))]
    public class SupportFragment : FragmentBase<SupportViewModel>
    {
        private SupportAdapter _adapter;
        
        protected override int FragmentId => Resource.Layout.fragment_support;
        protected override bool IsToolbarSeparatorVisible => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base inflates the layout. The method returns FragmentView rather than the base
            // call's result.
            base.OnCreateView(inflater, container, savedInstanceState);
            // The adapter shares the fragment's BindingContext. It is created before Bind, whose
            // override binds its ItemsSource.
            _adapter = new SupportAdapter(BindingContext);
            var rvSupport = this.FindViewById<MvxRecyclerView>(Resource.Id.rv_settings_support)!;
            rvSupport.SetAdapter(_adapter);
            Bind();

            return FragmentView;
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<SupportViewModel>, SupportViewModel> set)
        {
            base.Bind(set);

            // Only the item source is bound here, and this override does not call Apply on the
            // set.
            set.Bind(_adapter).For(a => a.ItemsSource).To(vm => vm.Items);
        }
    }
}
