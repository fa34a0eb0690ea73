/*
 * Presents a slide-in dialog for adding a market to watchlists, listing entries in a recycler view
 * with separators drawn between rows. OnCreateView creates the separator decoration, and Bind then
 * ties its color to the view model's theme underline color, so Bind relies on OnCreateView having
 * run first. The view model's NewWatchlistPromptFailed event is subscribed in OnAttach and removed
 * in OnDetach, and raising it calls AnimateAlpha(true).
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Decorators;
using FenvaRex.Mobile.Droid.Fragments.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using SOLRIRO.Watchlists.Application.ViewModels;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.Core.Services.Repositories;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.DroidX.RecyclerView;
using Android.Widget;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.Positions
{
    [MvxDialogFragmentPresentation(ActivityHostViewModelType = typeof(ShellViewModel), Cancelable = true, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.AddMarketToWatchlistsFragment")]
    public class AddMarketToWatchlistsFragment : SlideInOutFragment<AddMarketToWatchlistsViewModel>
    {
        /// <summary>
        /// Created in OnCreateView and read again in Bind, so both methods must act on the same
        /// instance for the bound color to reach the drawn separators.
        /// </summary>
        private SeparatorItemDecoration _itemDecoration;

        protected override int FragmentId => Resource.Layout.fragment_add_market_to_watchlists;
        protected override int RootViewId => Resource.Id.contentParentLayout;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call's return value is discarded, and the method returns FragmentView
            // instead.
            base.OnCreateView(inflater, container, savedInstanceState);

            _itemDecoration = new SeparatorItemDecoration();
            // With both flags set, a separator is also drawn above the first row and below the
            // last row, not only between rows.
            _itemDecoration.ShouldAddBottomSeparatorToLastItem = true;
            _itemDecoration.ShouldAddTopSeparatorToFirstItem = true;

            var recyclerView = this.FindViewById<MvxRecyclerView>(Resource.Id.recycler_view);

            recyclerView.AddItemDecoration(_itemDecoration);

            recyclerView.SetBackgroundColor("secondaryBackgroundColor");

            return FragmentView;
        }

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);

            // Paired with the removal in OnDetach; without it, the view model's event would keep a
            // reference to a detached fragment and still invoke its handler.
            ViewModel.NewWatchlistPromptFailed += OnNewWatchlistPromptFailed;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            ViewModel.NewWatchlistPromptFailed -= OnNewWatchlistPromptFailed;
        }

        protected override void BeforeBinding()
        {
            // Runs the base preparation first, then gives the constraint and frame layouts the
            // same named background color key used for the recycler view.
            base.BeforeBinding();

            var constraintLayoutView = this.FindViewById<ConstraintLayout>(Resource.Id.constraint_layout);
            constraintLayoutView.SetBackgroundColor("secondaryBackgroundColor");
            var frameLayoutView = this.FindViewById<FrameLayout>(Resource.Id.frame_layout);
            frameLayoutView.SetBackgroundColor("secondaryBackgroundColor");
        }

        protected override void Bind()
        {
            var bindingSet = this.CreateBindingSet<AddMarketToWatchlistsFragment, AddMarketToWatchlistsViewModel>();

            // The converter turns the theme repository's UnderlineColor entry into a platform
            // color, and the binding updates SeparatorColor whenever that bound value changes.
            bindingSet.Bind(_itemDecoration)
                .For(i => i.SeparatorColor)
                .To(vm => vm.ThemeRepository[ColorRepository.UnderlineColor])
                .WithConversion<PlatformColorConverter>();

            bindingSet.Apply();
        }

        private void OnNewWatchlistPromptFailed(object sender, System.EventArgs e)
        {
            AnimateAlpha(true);
        }
    }
}
