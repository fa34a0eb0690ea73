/*
 * Reads smart signals for the signed-in user's current client account and turns them into a domain
 * aggregate, and forwards requests to mark signals as favourites. A read takes the account id from
 * the user repository. It passes that id, the optional status filter converted to the endpoint's
 * enum, the starting point and the result limit to the signals endpoint. The returned signal DTOs
 * are mapped to domain signals and handed to the aggregate factory. Adding a favourite maps the
 * domain request to the endpoint DTO and sends it, returning nothing.
 */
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
using FenvaRex.Domain.Factories;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Request;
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

        /// <summary>
        /// Endpoint used both to read signals and to add favourites.
        /// </summary>
        private readonly ISignalsEndpoint _signalsEndpoint;
        private readonly IMarketsRepository _marketsRepository;
        private readonly IUserRepository _userRepository;
        /// <summary>
        /// Mapster mapper that converts signal DTOs to domain signals and favourite requests to
        /// DTOs.
        /// </summary>
        private readonly IMapper _mapper;
        /// <summary>
        /// Builds the returned aggregate from the mapped list of signals.
        /// </summary>
        private readonly ISmartSignalsAggregateFactory _smartSignalsAggregateFactory;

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
            IMapper mapper,
            ISmartSignalsAggregateFactory smartSignalsAggregateFactory)
        {
            _smartSignalsAggregateFactory = smartSignalsAggregateFactory;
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
        private static SignalStatus MapSignalStatus(Domain.Enums.SignalStatus state) => (SignalStatus)(int)state;

        /// <summary>
        /// When states is null, the endpoint receives null instead of an empty array. A statuses
        /// filter is converted one by one through MapSignalStatus, which casts through int, so
        /// domain and endpoint values must share numbers.
        /// </summary>
        public async Task<ISmartSignalsAggregate> GetSignalsAggregate(
            int? maxResults,
            long? from = null,
            Domain.Enums.SignalStatus[] states = null,
            CancellationToken ct = default)
        {
            // No null checks on the chain, so the user must have a current trading account before
            // this is called.
            var clientAccountId = _userRepository.GetUser().CurrentTradingAccount.ClientAccountId;
            // The endpoint takes its arguments in a different order from this method (states,
            // from, maxResults), so keep them aligned when editing either signature.
            var signalsResponseDTO = await _signalsEndpoint
                .GetSignals(clientAccountId, states?.Select(MapSignalStatus).ToArray(), from, maxResults, ct);

            // A null Signals list is replaced by an empty one, so the factory gets an empty
            // aggregate when the response has no signals.
            return _smartSignalsAggregateFactory.Create(_mapper.Map<IList<ISmartSignal>>(signalsResponseDTO.Signals ?? new List<SignalDTO>()));
        }

        /// <summary>
        /// Nothing is returned; any failure from the endpoint reaches the caller as the awaited
        /// exception.
        /// </summary>
        public async Task AddToFavourite(
            IFavouriteSignalRequest favouriteSignalRequest,
            CancellationToken ct = default)
        {
            var requestFavouriteSignalsDTO = _mapper.Map<FavouriteSignalsDTO>(favouriteSignalRequest);

            await _signalsEndpoint.AddFavouriteSignals(requestFavouriteSignalsDTO, ct);
        }

        #endregion

        #endregion
        #endregion
    }
}
