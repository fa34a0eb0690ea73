#region usings

using FenvaRex.Domain.Adapter.Outputs;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using JetBrains.Annotations;
using MapsterMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.Signals;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Signals.Enums;
using AggregateHelper = FenvaRex.Domain.Models.Interfaces.Aggregates.AggregateHelper;
using IMarketsAggregate = FenvaRex.Domain.Models.Interfaces.Aggregates.IMarketsAggregate;
using ISmartSignalsAggregate = FenvaRex.Domain.Models.Interfaces.Aggregates.ISmartSignalsAggregate;
using SignalStatus = SOLRIRO.FenvaRex.Endpoints.Signals.Enums.SignalStatus;

#endregion

namespace FenvaRex.Domain.Adapter.Repositories
{
    /// <summary>
    /// Registered as a single shared instance, so it holds no per-request state; every call works
    /// only on its own locals.
    /// </summary>
    [SingleInstanceIoCRegistration]
    [UsedImplicitly]
    public class SmartSignalsRepository : ISmartSignalsRepository
    {
        #region Properties

        private readonly ISignalsEndpoint _signalsEndpoint;
        private readonly IMarketsRepository _marketsRepository;
        private readonly IUserRepository _userRepository;
        private readonly IMapper _mapper;

        #endregion

        #region Methods

        #region Public

        #region ISmartSignalsRepository Members

        #endregion

        #region ISignalsRepository

        public SmartSignalsRepository(
            ISignalsEndpoint signalsEndpoint,
            IMarketsRepository marketsRepository,
            IUserRepository userRepository,
            IMapper mapper)
        {
            _signalsEndpoint = signalsEndpoint;
            _marketsRepository = marketsRepository;
            _userRepository = userRepository;
            _mapper = mapper;
        }

        #endregion

        #region ISmartSignalsRepository

        /// <summary>
        /// Translates the domain status into the endpoint's enum. INCOMPLETE and CLOSED map to
        /// differently named endpoint values, and any value not listed throws rather than being
        /// sent unmapped.
        /// </summary>
        private static SignalStatus MapSignalStatus(Domain.Enums.SignalStatus state) =>
            state switch
            {
                Domain.Enums.SignalStatus.AVAILABLE => SignalStatus.Available,
                Domain.Enums.SignalStatus.UNAVAILABLE => SignalStatus.UnAvailable,
                Domain.Enums.SignalStatus.OPEN => SignalStatus.Open,
                Domain.Enums.SignalStatus.COMPLETE => SignalStatus.Complete,
                Domain.Enums.SignalStatus.INCOMPLETE => SignalStatus.ClosedByNoSignalOrDegradation,
                Domain.Enums.SignalStatus.CLOSED => SignalStatus.ClosedByStopOrTarget,
                _ => throw new ArgumentOutOfRangeException(nameof(state), state, null)
            };

        /// <summary>
        /// The requested states are mapped one by one, so a single unmapped state throws before any
        /// request is made.
        /// </summary>
        public async Task<ISmartSignalsAggregate> GetSmartSignals(
            Domain.Enums.SignalStatus[] states,
            long? from,
            int? maxResults,
            CancellationToken ct)
        {
            var signalsResponseDTO = await _signalsEndpoint
                .GetSignals(states.ToList().Select(MapSignalStatus), from, maxResults, ct);

            var list = await HandleOldSignalsDTOResponse(signalsResponseDTO);

            return new SmartSignalsAggregate(list);
        }
        
        public async Task SaveFavouriteSignal(
            IFavouriteSignalRequest favouriteSignalRequest,
            CancellationToken ct)
        {
            var requestFavouriteSignalsDTO = favouriteSignalRequest.GetApiRequest();

            await _signalsEndpoint.SaveFavorites(requestFavouriteSignalsDTO, ct);
        }

        private async Task<IList<EntityWithMarket<SignalDTO>>> HandleOldSignalsDTOResponse(
            SignalsResponseDTO signalsResponseDTO)
        {
            // Cached market data is loaded before the response is checked, so this call still runs
            // even when the response turns out unusable.
            var cachedMarkets = await _marketsRepository.GetMarketsLiveData(MarketSettingsFlags.NONE);

            // A missing response, signal list or market list fails the whole call; a problem with
            // a single signal only drops that signal.
            if (signalsResponseDTO?.Signals is null || signalsResponseDTO.Markets is null)
                throw new SignalsFenvaRexResponseException("Signals or failed to load, check logs for detail or try again.");

            var availableMarketsIds = _userRepository.GetUserPriceMarketIds();

            var items = new List<EntityWithMarket<SignalDTO>>();

            foreach (var s in signalsResponseDTO.Signals)
            {
                try
                {
                    // Chooses the market for this signal from the markets the user may price. The
                    // signal's current market ranks highest (2), then a market whose name matches
                    // case-insensitively (1), then the rest (0); ties go to the lowest MarketId.
                    // For example, with allowed markets 7 and 3 and neither matching, 3 is chosen.
                    // First() throws when no allowed market is left, and that signal is logged and
                    // skipped.
                    var market = signalsResponseDTO.Markets
                        .Where(mi => availableMarketsIds.Contains(mi.MarketId))
                        .OrderByDescending(mi => s.CurrentMarketId == mi.MarketId ? 2 :
                            string.Equals(s.Name, mi.Name, StringComparison.OrdinalIgnoreCase) ? 1 : 0)
                        .ThenBy(mi => mi.MarketId).First();
                    var marketId = market.MarketId;
                    
                    items.Add(new EntityWithMarket<SignalDTO>(
                        s, cachedMarkets.GetMarketFromMarketId(marketId)));
                }
                catch (Exception ex)
                {
                    // Swallowing here keeps one bad signal from discarding the rest, so the
                    // returned list may be shorter than the response or empty.
                    AggregateHelper.LogAllOfTheException(
                        $"Signal thrown out because of market exception {s.Id}.", ex);
                }
            }

            return items;
        }

        #endregion

        #endregion
        #endregion
    }
}
