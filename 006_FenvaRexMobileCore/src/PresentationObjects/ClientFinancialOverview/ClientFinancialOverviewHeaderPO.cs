using FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview
{
    /// <summary>
    /// The shell's header of the open positions' profit or loss, in the client account's currency.
    /// </summary>
    public class ClientFinancialOverviewHeaderPO : IClientFinancialOverviewHeaderPO
    {
        public ClientFinancialOverviewHeaderPO(string currencyIsoCode)
        {
            CurrencyIsoCode = currencyIsoCode;
        }

        public string CurrencyIsoCode { get; }
    }
}
