/*
 * A recycler row for a closed position that finds its labels once and styles the separator. It
 * then uses MvvmCross fluent bindings to fill them from an IClosedPositionPO data context. Tax,
 * commission and spread-cost rows show or hide from the PO's flags. The profit-and-loss row is
 * hidden when the realised amount is empty. The market-name and P&L texts are read once through a
 * formatted-text converter that is given a state manager type.
 */
using Android.Content;
using Android.Views;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Converters.Date;
using FenvaRex.Mobile.Core.Converters.Portfolio;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Android.Runtime;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.Positions
{
    public class PositionClosedViewHolder : MvxRecyclerViewHolder
    {
        private CiTextView _marketNameTextView;
        private CiTextView _detailsLabel;
        private CiTextView _dateLabel;
        private CiTextView _taxesLabel;
        private CiTextView _commissionsLabel;
        private CiTextView _spreadCostLabel;
        private CiTextView _pnlLabel;
        private View _separator;

        /// <summary>
        /// Order matters: PrepareFields must fill every field before Bind or StyleViews touch them.
        /// DelayBind runs Bind when a DataContext is first present rather than now, because a
        /// recycled holder may not have one yet.
        /// </summary>
        public PositionClosedViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            PrepareFields(itemView);
            this.DelayBind(Bind);
            StyleViews();
        }

        /// <summary>
        /// Each lookup relies on the row layout containing these ids. A missing id leaves the field
        /// null and fails later in Bind or StyleViews.
        /// </summary>
        private void PrepareFields(View itemView)
        {
            _marketNameTextView = itemView.FindViewById<CiTextView>(Resource.Id.tv_market_name);
            _detailsLabel = itemView.FindViewById<CiTextView>(Resource.Id.tv_details);
            _dateLabel = itemView.FindViewById<CiTextView>(Resource.Id.tv_date);
            _taxesLabel = itemView.FindViewById<CiTextView>(Resource.Id.tv_taxes);
            _commissionsLabel = itemView.FindViewById<CiTextView>(Resource.Id.tv_commissions);
            _spreadCostLabel = itemView.FindViewById<CiTextView>(Resource.Id.tv_spread_cost);
            _pnlLabel = itemView.FindViewById<CiTextView>(Resource.Id.tv_pnl);
            _separator = itemView.FindViewById<View>(Resource.Id.portfolio_closed_position_separator);
        }

        private void StyleViews()
        {
            _separator.SetBackgroundColor("underlineColor");
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<PositionClosedViewHolder, IClosedPositionPO>();
            // The source is the whole PO, not one property, so the converter receives the full
            // closed position and builds the details text from it.
            set.Bind(_detailsLabel).For(v => v.FormattedText).To(po => po).WithConversion(new ClosedPositionDetailsToFormattedTextConverter()).OneWay();
            set.Bind(_dateLabel).For(v => v.Text).To(po => po.ExecutedDateTimeUtc).WithConversion(new DateTimeToStringConverter()).OneWay();
            set.Bind(_taxesLabel).For(v => v.FormattedText).To(po => po.TaxesFormatted).OneWay();
            // Each optional cost row pairs a formatted-text binding with a visibility binding on a
            // boolean flag, so a hidden row still holds its text.
            set.Bind(_taxesLabel).For(v => v.Visibility).To(po => po.ShowTaxes).WithConversion<MvxVisibilityValueConverter>().OneWay();
            set.Bind(_commissionsLabel).For(v => v.FormattedText).To(po => po.CommissionsFormatted).OneWay();
            set.Bind(_commissionsLabel).For(v => v.Visibility).To(po => po.ShowCommissions).WithConversion<MvxVisibilityValueConverter>().OneWay();
            set.Bind(_spreadCostLabel).For(v => v.FormattedText).To(po => po.SpreadCostFormatted).OneWay();
            set.Bind(_spreadCostLabel).For(v => v.Visibility).To(po => po.ShowSpreadCost).WithConversion<MvxVisibilityValueConverter>().OneWay();
            // Uses the inverted converter, so the label is visible only when
            // RealisedProfitAndLoss.IsEmpty is false. For example, an empty amount gives true,
            // which hides the row.
            set.Bind(_pnlLabel).For(v => v.Visibility).To(po => po.RealisedProfitAndLoss.IsEmpty).WithConversion<MvxInvertedVisibilityValueConverter>().OneWay();
            // OneTime reads ProfitAndLossFormatted once when the set is applied, so later changes
            // to it on the same PO do not refresh the label. The parameter hands the converter the
            // ProfitAndLossStateManager type and styled-text index 2.
            set.Bind(_pnlLabel).For(v => v.FormattedText).To(po => po.ProfitAndLossFormatted).WithConversion(new FormattedTextConverter(), new SingleValueParameter
            {
                StateManagerType = typeof(ProfitAndLossStateManager),
                StyledTextIndex = 2
            }).OneTime();
            // Also OneTime, with DirectionStateManager and styled-text index 1 passed to the same
            // kind of converter.
            set.Bind(_marketNameTextView).For(v => v.FormattedText).To(po => po.FormattedTextMarketName).WithConversion(new FormattedTextConverter(), new SingleValueParameter()
            {
                StateManagerType = typeof(DirectionStateManager),
                StyledTextIndex = 1
            }).OneTime();
            // None of the descriptions above take effect until Apply is called.
            set.Apply();
        }
    }
}
