/*
 * Root UI library fragment bound to UILibraryViewModel; Register gives it a fixed Java class name
 * for Android.
 */
using FenvaRex.Mobile.Core.ViewModels.UILibrary.Root;
using FenvaRex.Mobile.Droid.Fragments.Base;
using Android.Runtime;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Core.ViewModels.LogIn;

namespace FenvaRex.Mobile.Droid.Fragments.UILibrary.Root;

/// <summary>
/// The root fragment of the UI library
/// </summary>
[CiDetailPresentation(typeof(InitialLoginViewModel), AddToBackStack = true)]
[Register("fenvarex.mobile.droid.fragments.UILibraryFragment")]
public class UILibraryFragment : FragmentBase<UILibraryViewModel>
{
    /// <summary>
    /// Overrides FragmentId with this screen's layout resource id.
    /// </summary>
    protected override int FragmentId => Resource.Layout.UILibraryFragment;
}
