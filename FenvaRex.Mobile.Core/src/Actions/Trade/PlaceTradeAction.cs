/*
 * Places a trade request through the trade repository or, for DMA markets, the DMA trade
 * repository. The call is wrapped in a try-again service that shows a localized connection
 * message. The public two-argument Execute runs the guarded base pipeline, records the order in
 * LastTradeOrder and reports a null order as a signal to return early.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public class PlaceTradeAction : GuardedResultAction<ITradeRequest, ITradeOrder>, IPlaceTradeAction
    {
        private readonly ITryAgainService _tryAgainService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly ITradeRepository _tradeRepository;
        private readonly IDMATradeRepository _dmaTradeRepository;

        public PlaceTradeAction(ITryAgainService tryAgainService, ILocalizationProvider localizationProvider, 
            ITradeRepository tradeRepository, IDMATradeRepository dmaTradeRepository)
        {
            _tryAgainService = tryAgainService ?? throw new ArgumentNullException(nameof(tryAgainService));
            _localizationProvider = localizationProvider ?? throw new ArgumentNullException(nameof(localizationProvider));
            _tradeRepository = tradeRepository ?? throw new ArgumentNullException(nameof(tradeRepository));
            _dmaTradeRepository = dmaTradeRepository ?? throw new ArgumentNullException(nameof(dmaTradeRepository));
        }

        protected override async Task<ITradeOrder> Execute(ITradeRequest parameter, CancellationToken cancellationToken = default)
        {
            // The user is asked whether to try again when the call fails; retries cannot be
            // cancelled here.
            return await _tryAgainService.Try(GetFunction(parameter), _localizationProvider["CheckYourConnectionMessage"]);
        }

        /// <summary>
        /// Overwritten on every call to the two-argument Execute, including with null when no order
        /// came back.
        /// </summary>
        public ITradeOrder LastTradeOrder { get; private set; }

        public async Task<(bool shouldReturnEarly, ITradeOrder tradeOrder)> Execute(ITradeParameters parameters, ITradeRequest request)
        {
            var tradeOrder = await ExecuteGuarded(request);
            LastTradeOrder = tradeOrder;
            // shouldReturnEarly is true exactly when no order was returned.
            return (tradeOrder == null, tradeOrder);
        }

        /// <summary>
        /// Returns a delegate rather than a started task, so the repository call begins only when
        /// the try-again service invokes it. The cast gives the conditional expression its delegate
        /// type, and the other lambda converts to that type.
        /// </summary>
        private Func<Task<ITradeOrder>> GetFunction(ITradeRequest parameter)
        {
            return parameter.Market.IsDMA
                ? (Func<Task<ITradeOrder>>)(() => _dmaTradeRepository.PlaceTrade(parameter))
                : () => _tradeRepository.PlaceTrade(parameter);
        }
    }
}
