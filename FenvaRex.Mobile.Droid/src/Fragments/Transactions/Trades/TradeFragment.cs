/*
 * Shows the trade ticket's transaction options in a recycler view and supplies the views used to
 * spotlight its quantity field. OnCreateView makes a fresh TaskCompletionSource, binds an
 * OrderAdapter to TransactionOptions, and registers a scroll listener whose ItemsAreReady event
 * completes that source with true. GetViewsForSpotlight awaits the source and builds a highlight
 * view only on true. OnDestroyView completes it with false and clears it, so pending or later
 * callers get null. A pause flag makes OnResume cancel the quote only after an actual pause.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using MvvmCross.Binding.BindingContext;
using System.Collections.Generic;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Adapters.Transactions.Orders;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Fragments.Interfaces;
using FenvaRex.Mobile.Droid.Listeners;
using FenvaRex.Mobile.Droid.TemplateSelectors.Transactions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.Trades
{
    [Register("fenvarex.mobile.droid.fragments.TradeFragment")]
    public class TradeFragment : FragmentBase<TradeViewModel>, IShowSpotlightFragment
    {
        protected override int FragmentId { get; } = Resource.Layout.fragment_trades;
        protected override bool IsBottomBarVisible { get; } = false;

        private CiRecyclerView _recyclerView;

        /// <summary>
        /// Stays false until the first OnPause, so the initial OnResume does not cancel any quote.
        /// </summary>
        private bool _paused;
        private TaskCompletionSource<bool> _tcsSpotlightViewsRendered;
        private RecyclerViewItemsAreReadyListener _recyclerViewItemsAreReadyListener;

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // Created before the view is inflated so each view lifetime gets its own readiness
            // signal; OnDestroyView clears it again.
            _tcsSpotlightViewsRendered = new TaskCompletionSource<bool>();

            var view = base.OnCreateView(inflater, container, savedInstanceState);

            _recyclerView = view.FindViewById<CiRecyclerView>(Resource.Id.recyclerview);
            var orderAdapter = new OrderAdapter(BindingContext)
            {
                ItemTemplateSelector = new TransactionOptionsTemplateSelector()
            };

            _recyclerViewItemsAreReadyListener = new RecyclerViewItemsAreReadyListener();
            _recyclerViewItemsAreReadyListener.ItemsAreReady += RecyclerViewItemsAreReady;
            // ItemsAreReady is raised by this listener, and that completes the spotlight readiness
            // signal.
            _recyclerView.AddOnScrollListener(_recyclerViewItemsAreReadyListener);

            _recyclerView.SetAdapter(orderAdapter, false);

            var bindingSet = this.CreateBindingSet<TradeFragment, TradeViewModel>();
            bindingSet.Bind(orderAdapter)
                      .For(a => a.ItemsSource)
                      .To(vm => vm.TransactionOptions);  
            bindingSet.Apply();

            return view;
        }

        private void RecyclerViewItemsAreReady(object sender, System.EventArgs e)
        {
            // TrySetResult means that later ItemsAreReady events, or ones arriving after
            // completion, are ignored instead of throwing.
            _tcsSpotlightViewsRendered.TrySetResult(true);
        }

        public override void OnPause()
        {
            base.OnPause();

            _paused = true;
        }

        public override void OnResume()
        {
            if (_paused)
            {
                var tradeViewModel = ViewModel;
                // Only reached when resuming after a pause; the null-conditional call skips the
                // cancel when there is no view model.
                tradeViewModel?.CancelQuoteWithSnackbar();
            }

            _paused = false;

            base.OnResume();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            _recyclerViewItemsAreReadyListener.ItemsAreReady -= RecyclerViewItemsAreReady;
            _recyclerView.RemoveOnScrollListener(_recyclerViewItemsAreReadyListener);

            // Completing with false releases any caller still awaiting GetViewsForSpotlight, which
            // then returns null instead of waiting forever.
            if (_tcsSpotlightViewsRendered != null && _tcsSpotlightViewsRendered.Task.Status != TaskStatus.RanToCompletion)
            {
                _tcsSpotlightViewsRendered.TrySetResult(false);
            }

            // After this, GetViewsForSpotlight returns null at once until a new view is created.
            _tcsSpotlightViewsRendered = null;
        }

        #region IShowSpotlight

        public async Task<IList<Android.Views.View>> GetViewsForSpotlight()
        {
            // Returns null when the view was destroyed, the signal was never created, or the
            // signal completed with false.
            if (_tcsSpotlightViewsRendered == null || !(await _tcsSpotlightViewsRendered.Task))
            {
                return null;
            }

            var quantityField = View.FindViewById<CiDecimalTextInput>(Resource.Id.quantityField);

            // Builds a rectangle as wide as the fragment and as tall as the quantity field. It
            // takes Item1 of the fragment's screen location and Item2 of the field's. For example,
            // a fragment at (0, 0) that is 1080 wide and a field at (48, 640) that is 120 tall
            // give a 1080 by 120 rectangle at (0, 640).
            var bogusView = new CiBogusView(Context,
                                            this.View.GetLocationOnScreen().Item1,
                                            quantityField.GetLocationOnScreen().Item2,
                                            this.View.Width,
                                            quantityField.Height,
                                            SpotlightPOs.TradeTicket.Quantity as ISpotlightPO);


            return new List<Android.Views.View> { bogusView };
        }

        #endregion IShowSpotlight
    }
}
