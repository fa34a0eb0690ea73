/*
 * Shows the search bar samples. The fragment only supplies its layout id; FragmentBase inflates it
 * and wires the view model. The attribute presents it in the initial-login content frame with
 * right-side card-stack animations and adds it to the back stack.
 */
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Models.MvxSpotlight;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using FenvaRex.Mobile.Core.ViewModels.LogIn;

namespace FenvaRex.Mobile.Droid.Fragments.UILibrary
{
    [CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.initialLoginContentFrame, false, Resource.Animation.cardstack_animation_enter_right, Resource.Animation.cardstack_animation_exit_right, Resource.Animation.cardstack_animation_enter_right, Resource.Animation.cardstack_animation_exit_right, AddToBackStack = true)]
    public class UILibrarySearchBarFragment : FragmentBase<UILibrarySearchBarViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_ui_library_searchbar;
    }
}
