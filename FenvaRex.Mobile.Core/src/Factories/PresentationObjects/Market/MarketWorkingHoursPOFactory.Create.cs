using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market
{
    public partial class MarketWorkingHoursPOFactory
    {
        /// <summary>
        /// The market's trading hours (its pricing times), counting down to its next opening.
        /// </summary>
        public IMarketWorkingHoursPO Create(IMarketPO marketPO)
        {
            var workingHoursPO = new MarketWorkingHoursPO(_timerWrapperFactory, _marketOpeningTimeCalculator);
            workingHoursPO.Initialize(marketPO.Market.MarketPricingTimes ?? new List<ITradingDayTimes>());
            return workingHoursPO;
        }
    }
}
