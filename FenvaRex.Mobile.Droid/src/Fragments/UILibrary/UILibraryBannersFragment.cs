/*
 * Shows the banner samples. The fragment only names its layout; FragmentBase handles inflation and
 * view-model wiring. The attribute places it in the initial-login content frame, adds it to the
 * back stack and uses right-side card-stack animations.
 */
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using FenvaRex.Mobile.Droid.Fragments.Base;

namespace FenvaRex.Mobile.Droid.Fragments.UILibrary
{
    [CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.initialLoginContentFrame, false, Resource.Animation.cardstack_animation_enter_right, Resource.Animation.cardstack_animation_exit_right, Resource.Animation.cardstack_animation_enter_right, Resource.Animation.cardstack_animation_exit_right, AddToBackStack = true)]
    public class UILibraryBannersFragment : FragmentBase<UILibraryBannersViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_ui_library_banners;
    }
}
