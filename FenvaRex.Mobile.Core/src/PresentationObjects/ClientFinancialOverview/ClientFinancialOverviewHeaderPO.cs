using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview
{
    /// <summary>
    /// The shell's header of the open positions' profit or loss, in the client account's currency.
    /// </summary>
    public class ClientFinancialOverviewHeaderPO : MvxNotifyPropertyChanged, IClientFinancialOverviewHeaderPO
    {
        private readonly IMarginPool _marginPool;
        private IMargin _margin;

        public ClientFinancialOverviewHeaderPO(string currencyIsoCode, IMarginPool marginPool)
        {
            CurrencyIsoCode = currencyIsoCode;
            _marginPool = marginPool;
        }

        public string CurrencyIsoCode { get; }

        /// <summary>
        /// The margin's open trade equity (the open positions' profit or loss); empty until subscribed.
        /// </summary>
        public string FirstValue => _margin == null ? string.Empty : $"{_margin.OpenTradeEquity.FormattedWithoutCurrency} {CurrencyIsoCode}";

        /// <summary>
        /// Shown by the shell's view: takes the account's margin and follows its streamed changes.
        /// </summary>
        public async Task Subscribe()
        {
            await _marginPool.Refresh();
            _margin = await _marginPool.Get();
            if (_margin == null) return;
            _margin.ValueChanged += OnMarginChanged;
            await RaisePropertyChanged(nameof(FirstValue));
        }

        public void Unsubscribe()
        {
            if (_margin != null) _margin.ValueChanged -= OnMarginChanged;
        }

        private void OnMarginChanged(object sender, ClientAccountMarginChange change) => RaisePropertyChanged(nameof(FirstValue));
    }
}
