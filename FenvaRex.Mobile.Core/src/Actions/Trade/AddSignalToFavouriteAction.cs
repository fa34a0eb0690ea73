/*
 * Marks a smart signal as a favourite for the signal's market. It builds a favourite request from
 * the signal id and market id, then passes the repository's add call to the try-again service with
 * a retry count of one.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public class AddSignalToFavouriteAction : GuardedAction<ISmartSignalPO>, IAddSignalToFavouriteAction
    {
        private readonly ISmartSignalsRepository _smartSignalsRepository;
        private readonly IFavouriteSignalRequestFactory _favouriteSignalRequestFactory;
        private readonly ITryAgainService _tryAgainService;

        /// <summary>
        /// The dependencies are stored without null checks, so a null one only fails when Execute
        /// first uses it.
        /// </summary>
        public AddSignalToFavouriteAction(ISmartSignalsRepository smartSignalsRepository,
            IFavouriteSignalRequestFactory favouriteSignalRequestFactory,
            ITryAgainService tryAgainService)
        {
            _smartSignalsRepository = smartSignalsRepository;
            _favouriteSignalRequestFactory = favouriteSignalRequestFactory;
            _tryAgainService = tryAgainService;
        }

        /// <summary>
        /// The request is built once, outside the retry, so a session retry resends the same
        /// favourite request.
        /// </summary>
        protected override async Task Execute(ISmartSignalPO parameter, CancellationToken cancellationToken = default)
        {
            // Both SmartSignal and Market are dereferenced here, so a null on either throws before
            // any favourite request is built or sent.
            var favouriteSignalRequest = _favouriteSignalRequestFactory.Create(parameter.SmartSignal.SignalId, parameter.Market.Id);
            // Only the repository call is retried; a failure in the factory is not retried.
            await _tryAgainService.Try(() => _smartSignalsRepository.AddToFavourite(favouriteSignalRequest, cancellationToken), retryCount: 1);
        }
    }
}
