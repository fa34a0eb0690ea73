/*
 * Turns a fragment into a bottom sheet that slides up over a transparent background when its view
 * is created and slides down before it closes. Closing waits for the slide-out animation, then
 * runs either a given command or the view model's close command. The _isClosing flag ignores a
 * second close request while one is running. A tap on the overlay view triggers the close when an
 * overlay exists.
 */
using System;
using System.Threading.Tasks;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.WeakSubscription;

namespace FenvaRex.Mobile.Droid.Fragments.Base
{
    public abstract class SlideInOutFragment<TViewModel> : FadeInOutAlphaFragment<TViewModel>
        where TViewModel : class, IViewModelBase
    {
        /// <summary>
        /// Set only for the duration of CloseBottomSheet, in the try block, and cleared in finally.
        /// </summary>
        private bool _isClosing;

        protected abstract int RootViewId { get; }

        protected virtual int OverlayViewId => Resource.Id.fragmentOverlayView;

        protected virtual bool ShouldCloseOnTapOutside => false;

        protected virtual IMvxAsyncCommand CloseOnTappingOutsideCommand => ViewModel.CloseCommand;

        protected View OverlayView => FindViewById<View>(Resource.Id.fragmentOverlayView);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            //make the fragment itself transparent to reveal the overlay
            FragmentView.Background = new ColorDrawable(Android.Graphics.Color.Transparent);

            // The slide-in is started without waiting, so the view is returned immediately.
            AnimateSlide(true).FireAndForget();

            var overlay = OverlayView;
            // The overlay is looked up by id and may be absent, in which case no tap handler is
            // attached; a weak subscription is used for the click.
            overlay?.WeakSubscribe(nameof(View.Click), OnOverlayClick);

            return FragmentView;
        }

        protected async Task AnimateSlide(bool visible)
        {
            // The task completes when the animation ends, so awaiting it waits for the full 300 ms
            // slide.
            var tcs = new TaskCompletionSource<bool>();
            var animation = AnimationUtils.LoadAnimation(Context, visible ? Resource.Animation.nav_slide_in_bottom : Resource.Animation.nav_slide_out_bottom);
            animation.Duration = 300;

            animation.AnimationEnd += (sender, e) =>
                                      {
                                          animation = null;
                                          tcs.SetResult(true);
                                      };

            FindViewById<View>(RootViewId).StartAnimation(animation);

            await tcs.Task;
        }

        protected virtual async Task<bool> CloseBottomSheet(IMvxAsyncCommand command = null)
        {
            if (_isClosing)
            {
                // A repeated request during a close returns false and does not run the command a
                // second time.
                return false;
            }

            try
            {
                _isClosing = true;

                await AnimateSlide(false);

                if (command != null)
                {
                    // A supplied command replaces CloseOnTappingOutsideCommand.
                    await command.ExecuteAsync();
                }
                else
                {
                    await CloseOnTappingOutsideCommand.ExecuteAsync();
                }

                return true;

            }
            finally
            {
                // Reset even when the animation or the command throws, so later closes still work.
                _isClosing = false;
            }
        }

        /// <summary>
        /// async void, because it is an event handler; the result of CloseBottomSheet is not used.
        /// </summary>
        private async void OnOverlayClick(object sender, EventArgs e)
        {
            await CloseBottomSheet();
        }
    }
}
