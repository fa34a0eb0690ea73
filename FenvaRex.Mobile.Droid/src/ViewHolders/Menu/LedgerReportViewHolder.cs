/*
 * A recycler row that shows one ledger report entry: transaction date, report type, narrative, and
 * amount with currency. The constructor finds the views, defers Bind through DelayBind until a
 * data context is set, and colours the bottom separator from the theme. Every text binding is
 * OneTime, so the row shows values read from the LedgerReportPO when it is bound and does not
 * follow later property changes.
 */
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.Converters.Date;
using FenvaRex.Mobile.Core.PresentationObjects.LedgerReport;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using Android.Graphics;
using FenvaRex.Mobile.Droid.Adapters.Menu;
using FenvaRex.Mobile.Droid.Extensions;
using MatStyles = FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Droid.ViewHolders.Menu
{
    public class LedgerReportViewHolder : MvxRecyclerViewHolder
    {
        private CiTextView _transactionDateValue;
        private CiTextView _ledgerReportTypeValue;
        private CiTextView _narrativeValue;
        private CiTextView _amountAndCurrencyValue;
        private View _bottomSeparatorView;

        public LedgerReportViewHolder(View itemView, IMvxAndroidBindingContext context, LedgerReportsAdapter adapter) : base(itemView, context)
        {
            PrepareFields(itemView);
            this.DelayBind(Bind);
            SetColors();
        }

        /// <summary>
        /// The JNI constructor leaves every view field null.
        /// </summary>
        protected LedgerReportViewHolder(nint handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }
        
        private void PrepareFields(View itemView)
        {
            _transactionDateValue = itemView.FindViewById<CiTextView>(Resource.Id.transaction_date_value);
            _ledgerReportTypeValue = itemView.FindViewById<CiTextView>(Resource.Id.ledger_report_type_value);
            _narrativeValue = itemView.FindViewById<CiTextView>(Resource.Id.narrative_value);
            _amountAndCurrencyValue = itemView.FindViewById<CiTextView>(Resource.Id.amount_and_currency_value);
            _bottomSeparatorView = itemView.FindViewById<View>(Resource.Id.separator_view);
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<LedgerReportViewHolder, LedgerReportPO>();

            // OneTime binding reads the value when the data context is applied and attaches no
            // change listener, which keeps recycled rows light.
            set.Bind(_transactionDateValue)
                .For(v => v.Text)
                .To(po => po.TransactionDate)
                .WithConversion<DateToStringConverter>()
                .OneTime();
            
            set.Bind(_ledgerReportTypeValue)
                .For(v => v.Text)
                .To(po => po.LedgerReportType)
                .OneTime();
            
            set.Bind(_narrativeValue)
                .For(v => v.Text)
                .To(po => po.Narrative)
                .OneTime();
            
            set.Bind(_amountAndCurrencyValue)
                .For(v => v.Text)
                .To(po => po.AmountAndCurrency)
                .OneTime();

            set.Apply();
        }

        private void SetColors()
        {
            // The separator colour is looked up by the theme key "underlineColor".
            _bottomSeparatorView.SetBackgroundColor("underlineColor");
        }
    }
}
