using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    /// <summary>
    /// The members PlaceTradeCommandBuilder calls that its own file does not hold.
    /// </summary>
    public partial class PlaceTradeCommandBuilder : IInjector<IAnalyticsService>
    {
        private IAnalyticsService _analyticsServiceForTracking;

        public void Inject(IAnalyticsService service) => _analyticsServiceForTracking = service;

        private void SetAppBoyTradeInformation(decimal? stakeValue, int marketId) =>
            _analyticsServiceForTracking?.SetTradeInformation(stakeValue, marketId);
    }
}
