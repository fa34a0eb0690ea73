/*
 * Lists markets in a recycler view and forwards taps to the view model's MarketSelectedCommand.
 * Besides its fixed class-level presentation attribute, the fragment implements
 * IMvxOverridePresentationAttribute. This lets MvvmCross ask it, for each navigation request, for
 * a different attribute chosen from the request's presentation values.
 */
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.Markets
{
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.details_frame, false,
        enterAnimation: Resource.Animation.fragment_slide_enter_left, exitAnimation: Resource.Animation.fragment_slide_exit_left,
        popEnterAnimation: Resource.Animation.fragment_slide_enter_left, popExitAnimation: Resource.Animation.fragment_slide_exit_left,
        popBackStack: MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.Yes, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments." + nameof(MarketsFragment))]
    public class MarketsFragment : FragmentBase<MarketsViewModel>, IMvxOverridePresentationAttribute
    {
        protected override int FragmentId => Resource.Layout.fragment_markets;

        /// <summary>
        /// The view is looked up on every access, so this works only after the layout is inflated.
        /// Bind reads it twice.
        /// </summary>
        private RecyclerViewWithSubscribingAdapter MarketsRecyclerView => this.FindViewById<RecyclerViewWithSubscribingAdapter>(Resource.Id.marketsRecyclerView)!;

        /// <summary>
        /// Returning null leaves the class-level attribute in effect. For example, values holding
        /// NavigationMode = BrowseMarket yield the new attribute, which passes true instead of
        /// false as the third argument and sets no AddToBackStack. A missing key, another value or
        /// no values at all yield null.
        /// </summary>
        public MvxBasePresentationAttribute PresentationAttribute(MvxViewModelRequest request)
        {
            if (request?.PresentationValues == null)
                return null;

            if (request.PresentationValues.TryGetValue(PresentationValueConstants.Keys.NavigationMode, out var navigationMode)
                && string.Equals(navigationMode, PresentationValueConstants.Values.BrowseMarket))
            {
                return new CiDetailPresentationAttribute(typeof(ShellViewModel), Resource.Id.details_frame, true,
                    enterAnimation: Resource.Animation.fragment_slide_enter_left, exitAnimation: Resource.Animation.fragment_slide_exit_left,
                    popEnterAnimation: Resource.Animation.fragment_slide_enter_left, popExitAnimation: Resource.Animation.fragment_slide_exit_left,
                    popBackStack: MvxPopBackStack.Yes);
            }

            return null;
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Platforms.Android.Views.IMvxFragmentView<MarketsViewModel>, MarketsViewModel> set)
        {
            // Base bindings are added first. This override then applies the set itself once both
            // list bindings are in place.
            base.Bind(set);

            set.Bind(MarketsRecyclerView).For(v => v.ItemsSource).To(vm => vm.Items);
            set.Bind(MarketsRecyclerView).For(v => v.ItemClick).To(vm => vm.MarketSelectedCommand);

            set.Apply();
        }
    }
}
