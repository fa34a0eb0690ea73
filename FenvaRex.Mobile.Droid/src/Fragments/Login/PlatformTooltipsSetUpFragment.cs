/*
 * A login set-up screen for PlatformTooltipsSetUpViewModel whose behaviour comes entirely from
 * SetUpFragment; this class supplies only the view model type and the Java-side registration name.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Droid.Fragments.Login.Abstractions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;

namespace FenvaRex.Mobile.Droid.Fragments.Login
{
    [Register("fenvarex.mobile.droid.fragments.PlatformTooltipsSetUpFragment")]
    public class PlatformTooltipsSetUpFragment : SetUpFragment<PlatformTooltipsSetUpViewModel>
    {
    }
}
