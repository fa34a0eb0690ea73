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
        private readonly IOpenSmartSignalMenuAction _openSmartSignalMenuAction;

        public SmartSignalCardPOMap(INavigateToTradeFromSignalAction navigateToTradeFromSignalAction, IOpenSmartSignalMenuAction openSmartSignalMenuAction) =>
            (_navigateToTradeFromSignalAction, _openSmartSignalMenuAction) = (navigateToTradeFromSignalAction, openSmartSignalMenuAction);

        public void Register()
        {
            // Mapster compiles the mapping once a process: it reads the actions of the map the last start registered.
            _current = this;
            TypeAdapterConfig<ISmartSignal, ISmartSignalPO>
                .NewConfig()
                .MapWith(source => _current.Create(source));
        }

        private static SmartSignalCardPOMap _current;

        private ISmartSignalPO Create(ISmartSignal source) =>
            new SmartSignalCardPO(source, source.MarketToDisplay, _navigateToTradeFromSignalAction, _openSmartSignalMenuAction);
    }
}
