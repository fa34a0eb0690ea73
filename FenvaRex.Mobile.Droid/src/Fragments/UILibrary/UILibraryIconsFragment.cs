/*
 * Shows the icon samples in a recycler view. The fragment gives that recycler a grid layout
 * manager once the base class has built the view.
 */
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.Droid.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Droid.LayoutManagers;

namespace FenvaRex.Mobile.Droid.Fragments.UILibrary
{
    [CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.initialLoginContentFrame, false, Resource.Animation.cardstack_animation_enter_right, Resource.Animation.cardstack_animation_exit_right, Resource.Animation.cardstack_animation_enter_right, Resource.Animation.cardstack_animation_exit_right, AddToBackStack = true)]
    public class UILibraryIconsFragment : FragmentBase<UILibraryIconsViewModel>
    {
        /// <summary>
        /// Number of columns in the icon grid; for example, ten icons fill two full rows of four
        /// and a third row of two.
        /// </summary>
        const int SpanCount = 4;

        protected override int FragmentId => Resource.Layout.fragment_ui_library_icons;

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The layout manager is set after the base call because the recycler view is looked up
            // in the view the base creates.
            FindViewById<MvxRecyclerView>(Resource.Id.uiLibraryIconsRecyclerView).SetLayoutManager(
                new SpanningGridLayoutManager(Context, SpanCount));

            return FragmentView;
        }
    }
}
