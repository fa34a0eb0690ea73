/*
 * Holds one ledger report row for binding and raises change notifications only when a value
 * actually changes.
 */
using System;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.LedgerReport
{
    public class LedgerReportPO : POBase
    {
        private DateTime _transactionDate;
        private string _ledgerReportType;
        private string _narrative;
        private double _amount;
        private string _currency;

        public DateTime TransactionDate
        {
            get => _transactionDate;
            set
            {
                // DateTime.Equals compares ticks only, so the same instant with a different Kind
                // counts as unchanged.
                if (DateTime.Equals(_transactionDate, value)) return;

                _transactionDate = value;
                RaisePropertyChanged(nameof(TransactionDate));
            }
        }

        public string LedgerReportType
        {
            get => _ledgerReportType;
            set
            {
                // Ordinal comparison is case-sensitive, so "usd" replacing "USD" counts as a
                // change and notifies.
                if (string.Equals(_ledgerReportType, value, StringComparison.Ordinal)) return;

                _ledgerReportType = value;
                RaisePropertyChanged(nameof(LedgerReportType));
            }
        }

        public string Narrative
        {
            get => _narrative;
            set
            {
                if (string.Equals(_narrative, value, StringComparison.Ordinal)) return;

                _narrative = value;
                RaisePropertyChanged(nameof(Narrative));
            }
        }

        public double Amount
        {
            get => _amount;
            set
            {
                // Because NaN never equals NaN, assigning NaN always notifies.
                if (_amount == value) return;

                _amount = value;
                // AmountAndCurrency is computed, so it has to be re-announced whenever either of
                // its inputs changes.
                RaisePropertyChanged(nameof(AmountAndCurrency));
                RaisePropertyChanged(nameof(Amount));
            }
        }

        public string Currency
        {
            get => _currency;
            set
            {
                if (string.Equals( _currency, value, StringComparison.Ordinal)) return;
                _currency = value;
                RaisePropertyChanged(nameof(AmountAndCurrency));
                RaisePropertyChanged(nameof(Currency));
            }
        }

        /// <summary>
        /// With Currency "EUR" and Amount 12.5 this gives "EUR 12.5", and the number is formatted
        /// with the current culture.
        /// </summary>
        public string AmountAndCurrency => $"{Currency} {Amount}";
    }
}
