/*
 * Supplies the looping foreground pages of the welcome walkthrough, with one slide layout used for
 * every position.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Welcome.Interfaces;
using FenvaRex.Mobile.Droid.Adapters.Base;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.Welcome
{
    public class SlideAdapter : LoopingRecyclerAdapterBase<IWelcomeSlidePO>
    {
        public SlideAdapter(IMvxAndroidBindingContext context) : base(context) { }
        public override int GetItemViewType(int position) => Resource.Layout.Welcome_WalkthroughSlideItemViewHolder;
    }
}
