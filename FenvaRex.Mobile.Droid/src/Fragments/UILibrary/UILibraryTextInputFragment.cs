/*
 * UI library text input fragment bound to UILibraryTextInputViewModel; Register fixes its Java
 * class name for Android.
 */
using Android.Runtime;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Core.ViewModels.LogIn;

namespace FenvaRex.Mobile.Droid.Fragments.UILibrary;

[CiDetailPresentation(typeof(InitialLoginViewModel), AddToBackStack = true)]
[Register("fenvarex.mobile.droid.fragments.UILibraryTextInputFragment")]
public class UILibraryTextInputFragment : FragmentBase<UILibraryTextInputViewModel>
{
    /// <summary>
    /// Overrides FragmentId with this screen's layout resource id.
    /// </summary>
    protected override int FragmentId => Resource.Layout.UILibraryTextInputFragment;
}
