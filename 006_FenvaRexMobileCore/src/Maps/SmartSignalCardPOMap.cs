using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Maps a signal to its card (LoadSmartSignalsAction maps the pool's signals to ISmartSignalPO), on the market
    /// the signal is displayed on.
    /// </summary>
    public class SmartSignalCardPOMap : IMap
    {
        private readonly INavigateToTradeFromSignalAction _navigateToTradeFromSignalAction;

        public SmartSignalCardPOMap(INavigateToTradeFromSignalAction navigateToTradeFromSignalAction) =>
            _navigateToTradeFromSignalAction = navigateToTradeFromSignalAction;

        public void Register()
        {
            TypeAdapterConfig<ISmartSignal, ISmartSignalPO>
                .NewConfig()
                .MapWith(source => new SmartSignalCardPO(source, source.MarketToDisplay, _navigateToTradeFromSignalAction));
        }
    }
}
