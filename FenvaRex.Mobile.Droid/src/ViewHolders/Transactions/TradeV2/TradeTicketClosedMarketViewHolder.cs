/*
 * Fills the closed-market row of a trade ticket from a market working-hours presenter. Field
 * lookup, bindings and one-off view setup are split across overrides of the async base holder. The
 * "opening in" text is bound, so it follows the presenter. The closed-market caption and the
 * working-hours text are assigned once from the presenter's working-hours object, and only when
 * that object is present.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;
using SOLRIRO.Markets.Contracts.PresentationObjects;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.TradeV2
{
    public class TradeTicketClosedMarketViewHolder : AsyncViewHolderBase
    {
        #region Private Fields

        private CiTextView _closedMarketLabel;
        private ImageView _icon;
        private CiTextView _openingInLabel;
        private CiTextView _workingHoursLabel;

        #endregion

        #region Constructors
        public TradeTicketClosedMarketViewHolder(View itemView, IMvxAndroidBindingContext bindingContext, Context context,
            int contentLayoutId, Action viewHolderInflateFinishedAction)
            : base(itemView, bindingContext, viewHolderInflateFinishedAction, context, contentLayoutId)
        {
        }

        protected TradeTicketClosedMarketViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }
        #endregion

        #region Protected Methods
        protected override void SetupViewProperties()
        {
            // Skipped when the data context is not such a presenter or has no working-hours
            // object, which leaves both labels as they were.
            if (DataContext is IMarketWorkingHoursPresenter dataContext && dataContext.MarketWorkingHoursPO != null)
                SetupViews(dataContext.MarketWorkingHoursPO);
        }

        protected override void Bind()
        {
            var set = this.CreateBindingSet<TradeTicketClosedMarketViewHolder, IMarketWorkingHoursPresenter>();
            set.Bind(_openingInLabel).For(v => v.FormattedText).To(po => po.MarketWorkingHoursPO.OpeningIn);

            // The lock icon is fixed and does not depend on the data, but it is set here alongside
            // the bindings.
            var drawable = ItemView.Context.GetDrawable("Locked");
            _icon.SetImageDrawable(drawable);
            set.Apply();
        }

        protected override void InitializeFields()
        {
            _closedMarketLabel = ItemView.FindViewById<CiTextView>(Resource.Id.closedMarketLabel);
            _icon = ItemView.FindViewById<ImageView>(Resource.Id.icon);
            _openingInLabel = ItemView.FindViewById<CiTextView>(Resource.Id.openingIn);
            _workingHoursLabel = ItemView.FindViewById<CiTextView>(Resource.Id.workingHours);
        }
        #endregion

        #region Private Methods
        private void SetupViews(IMarketWorkingHoursPO dataContext)
        {
            // The working-hours object must also implement ITextSourceHolder, or this cast throws
            // InvalidCastException. The caption is then looked up by key in that object's
            // localization provider.
            var localizationProvider = ((ITextSourceHolder)dataContext).LocalizationProvider;
            _closedMarketLabel.Text = localizationProvider["MarketClosed"];
            _workingHoursLabel.Text = dataContext.WorkingHours;
        }
        #endregion
    }
}
