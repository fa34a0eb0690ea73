/*
 * Shows the licenses list. The fragment inflates fragment_licenses, creates a LicensesAdapter on
 * its binding context, attaches the adapter to the rvLicenses recycler and binds the adapter's
 * items to the view model's Licenses.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels.App;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Fragments.App
{
    [CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.navigation_my_bets, false, Resource.Animation.fadeIn, Resource.Animation.fadeOut, Resource.Animation.fadeIn, Resource.Animation.fadeOut, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.LicensesFragment")]
    public class LicensesFragment : FragmentBase<LicensesViewModel>
    {
        private LicensesAdapter _adapter;


        #region Overriden Methods

        protected override int FragmentId => Resource.Layout.fragment_licenses;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            Bind();

            return FragmentView;
        }

        protected override void BeforeBind()
        {
            // The cast throws if the binding context is not an Android one. Bind(set) reads
            // _adapter, so this must run before it, or the binding would target null.
            _adapter = new LicensesAdapter((IMvxAndroidBindingContext)BindingContext);
            FragmentView.FindViewById<MvxRecyclerView>(Resource.Id.rvLicenses).SetAdapter(_adapter);
        }

        protected override void SetupColors()
        {
            // The background color is passed as a named color key rather than a color value.
            FragmentView.SetBackgroundColor("primaryBackgroundColor");
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Platforms.Android.Views.IMvxFragmentView<LicensesViewModel>, LicensesViewModel> set)
        {
            // This is a binding, not a one-off assignment, so the adapter's items update when
            // Licenses raises a change.
            set.Bind(_adapter).For(p => p.ItemsSource).To(vm => vm.Licenses);
        }

        #endregion
    }
}
