/*
 * Receives a margin pool once, through the constructor, and passes it with the requested currency
 * code to each header it creates. Every header from one factory therefore reads the same pool.
 */
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.ClientFinancialOverview.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview;
using FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.ClientFinancialOverview
{
    /// <summary>
    /// Builds the shell's header of open positions' profit or loss in the given currency.
    /// </summary>
    public class ClientFinancialOverviewHeaderPOFactory : IClientFinancialOverviewHeaderPOFactory
    {
        private readonly IMarginPool _marginPool;

        public ClientFinancialOverviewHeaderPOFactory(IMarginPool marginPool)
        {
            _marginPool = marginPool;
        }

        /// <summary>
        /// The currency code is not checked here; whatever is given, null included, goes straight
        /// to the new header.
        /// </summary>
        public IClientFinancialOverviewHeaderPO OpenPositionsProfitOrLossPO(string currencyIsoCode) =>
            new ClientFinancialOverviewHeaderPO(currencyIsoCode, _marginPool);
    }
}
