/*
 * Base for swipe-menu rows that show a market status indicator. The holder binds the data
 * context's MarketStatusSummary to its own property. Each real change to that property, and each
 * change of spotlight status, recomputes whether the status view is shown. A long press without a
 * swipe opens a market tool for the item's market when the data context is an IMarketHolder.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Converters.Market;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Droid.Controls.Markets;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.Utilities;
using SOLRIRO.Markets.Contracts.PresentationObjects;
using FenvaRex.Mobile.Droid.Extensions;

namespace FenvaRex.Mobile.Droid.ViewHolders.Base
{
    public abstract class MarketStatusSwipeMenuViewHolder : SwipeMenuViewHolder
    {
        private MarketStatusSummary _marketStatusSummary;
        protected bool AddEditMenu { get; set; } = true;

        protected MarketStatusSwipeMenuViewHolder(View itemView, IMvxAndroidBindingContext context,
            ISwipeMenuAdapter swipeMenuAdapter) : base(itemView, context, swipeMenuAdapter)
        {
            this.DelayBind(Bind);
        }

        protected MarketStatusSwipeMenuViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle,
            ownership)
        {
        }

        protected abstract MarketStatusView MarketStatusView { get; }

        public MarketStatusSummary MarketStatusSummary
        {
            get { return _marketStatusSummary; }
            set
            {
                // Setting the same summary again does no work. This avoids redundant UI-thread
                // posts on rebinding.
                if (_marketStatusSummary == value) return;
                _marketStatusSummary = value;
                SetMarketStatusVisibility();
            }
        }

        /// <summary>
        /// Defaults to null, so subclasses without a margin stub simply skip that part of the
        /// update.
        /// </summary>
        protected virtual Space MarketStatusMarginStub { get; }

        public override void OnSpotlightStatusChanged(bool isSpotlightFinished)
        {
            base.OnSpotlightStatusChanged(isSpotlightFinished);
            SetMarketStatusVisibility();
        }

        protected override void OnItemViewLongClick(object sender, EventArgs e)
        {
            base.OnItemViewLongClick(sender, e);
            // The long press still reaches the base class, but it opens nothing once a swipe has
            // begun.
            if (IsSwipeStarted)
            {
                return;
            }

            if (DataContext is IMarketHolder instrumentHolder)
            {
                QAMarketTools.ShowQAMarketTool(instrumentHolder.Market.Id);
            }
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<MarketStatusSwipeMenuViewHolder, IMarketStatusHolder>();
            set.Bind(this).For(v => v.MarketStatusSummary).To(po => po.MarketStatusSummary);
            set.Apply();
        }

        private void SetMarketStatusVisibility()
        {
            // Only an explicit false stops the update. If the adapter or its func is null, the
            // comparison is null == false, which is false, so visibility is still applied.
            if (SwipeMenuAdapter?.IsSpotlightFinishedFunc?.Invoke() == false)
            {
                return;
            }

            var converter = IoCExtensions.GetConverter<MarketStatusSummaryToVisibleConverter>();
            // The converter decides from the summary alone and passes null for parameter and
            // culture. Its boxed result is cast to bool.
            var isStatusAllowed = (bool)converter.Convert(_marketStatusSummary, typeof(bool), null, null);

            // The view changes are posted to the current activity's UI thread, so this method can
            // run on any thread.
            Microsoft.Maui.ApplicationModel.Platform.CurrentActivity.RunOnUiThread(() =>
                {
                    if (MarketStatusView != null)
                    {
                        MarketStatusView.Visibility = isStatusAllowed.ToViewState();
                    }

                    if (MarketStatusMarginStub != null)
                    {
                        // The stub takes the opposite state of the status view: when the status is
                        // hidden, the stub is shown.
                        MarketStatusMarginStub.Visibility = isStatusAllowed.ToRevertedViewState();
                    }
                }
            );
        }
    }
}
