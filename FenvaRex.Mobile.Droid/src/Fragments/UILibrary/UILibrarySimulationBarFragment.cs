using Android.Runtime;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.Base;

namespace FenvaRex.Mobile.Droid.Fragments.UILibrary;

/// <summary>
/// A fragment representing the Simulation Bar section of the UI Library
/// </summary>
[CiDetailPresentation(typeof(InitialLoginViewModel), AddToBackStack = true)]
[Register("fenvarex.mobile.droid.fragments.UILibrarySimulationBarFragment")]
public class UILibrarySimulationBarFragment : FragmentBase<UILibrarySimulationBarViewModel>
{
    /// <summary>
    /// Layout inflated for the simulation bar page; it opens as a detail page kept on the back
    /// stack.
    /// </summary>
    protected override int FragmentId => Resource.Layout.UILibrarySimulationBarFragment;
}
