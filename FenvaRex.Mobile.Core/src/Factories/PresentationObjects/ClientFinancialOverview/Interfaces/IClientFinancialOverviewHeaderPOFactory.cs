using FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.ClientFinancialOverview.Interfaces
{
    /// <summary>
    /// Builds the shell's header of open positions' profit or loss in the given currency.
    /// </summary>
    public interface IClientFinancialOverviewHeaderPOFactory
    {
        IClientFinancialOverviewHeaderPO OpenPositionsProfitOrLossPO(string currencyIsoCode);
    }
}
