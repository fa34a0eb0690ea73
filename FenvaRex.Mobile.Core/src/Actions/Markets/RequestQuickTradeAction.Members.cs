/*
 * Receives four of the quick trade action's dependencies through injection methods rather than the
 * constructor. Each explicit IInjector implementation stores the service it is given in its own
 * field. Until the matching Inject call has run, that field is null, so code that uses a field
 * needs its Inject call to happen first.
 */
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// What a quick trade takes of the ticket's trade: the market's starting quantity, the trade request, the trade
    /// confirmation message and the placing.
    /// </summary>
    public partial class RequestQuickTradeAction : IInjector<IPreferredMarketQuantityService>, IInjector<ITradeTransactionFactory>,
        IInjector<IShowTradeOrderConfirmationMessageAction>, IInjector<IPlaceTradeAction>
    {
        /// <summary>
        /// These fields are not readonly because they are assigned after construction, each only by
        /// its IInjector implementation.
        /// </summary>
        private IPreferredMarketQuantityService _preferredMarketQuantityService;
        private ITradeTransactionFactory _tradeTransactionFactory;
        private IShowTradeOrderConfirmationMessageAction _showTradeOrderConfirmationMessageAction;
        private IPlaceTradeAction _placeTradeAction;

        /// <summary>
        /// Explicit implementations can be called only through a reference typed as the matching
        /// IInjector interface. A second call replaces the stored service.
        /// </summary>
        void IInjector<IPreferredMarketQuantityService>.Inject(IPreferredMarketQuantityService service) => _preferredMarketQuantityService = service;
        void IInjector<ITradeTransactionFactory>.Inject(ITradeTransactionFactory service) => _tradeTransactionFactory = service;
        void IInjector<IShowTradeOrderConfirmationMessageAction>.Inject(IShowTradeOrderConfirmationMessageAction service) =>
            _showTradeOrderConfirmationMessageAction = service;
        void IInjector<IPlaceTradeAction>.Inject(IPlaceTradeAction service) => _placeTradeAction = service;
    }
}
