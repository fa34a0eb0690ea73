/*
 * Shows the regulatory message screen for RegulatoryMessageViewModel in the login_holder
 * container, with AddToBackStack set to false. Beyond the base fragment, it only colours its root
 * view from the view model's theme.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Constants.UILibrary;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Abstractions;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary.Helpers;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using Spotlight;

namespace FenvaRex.Mobile.Droid.Fragments.Login
{
    [CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.login_holder, AddToBackStack = false)]
    [Register("fenvarex.mobile.droid.fragments.RegulatoryMessageFragment")]
    public class RegulatoryMessageFragment : FragmentBase<RegulatoryMessageViewModel>
    {
        protected override int FragmentId => Resource.Layout.Fragment_RegulatoryMessage;
        
        /// <summary>
        /// Looked up on each access, and OnCreateView uses ?. on it, so a missing root view skips
        /// the colouring rather than failing.
        /// </summary>
        RelativeLayout RootView => FindViewById<RelativeLayout>(Resource.Id.regulatoryMessageRootView);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The colour comes from ThemeRepository's backgroundColor entry converted with
            // ToAndroidColor, unlike LoginFragment, which passes a colour name straight to
            // SetBackgroundColor.
            RootView?.SetBackgroundColor(ViewModel.ThemeRepository["backgroundColor"].ToAndroidColor());
            
            return FragmentView;
        }
    }
}
