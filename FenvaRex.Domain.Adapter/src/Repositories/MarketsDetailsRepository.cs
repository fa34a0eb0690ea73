/*
 * Fetches per-market and per-account market details from the market endpoint and turns the
 * responses into domain interfaces with Mapster. Each public method makes one endpoint call,
 * awaits it and maps the result. Nothing is cached, so every call reaches the endpoint.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.Market;

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration(false)]
    public class MarketsDetailsRepository : IMarketsDetailsRepository
    {
        readonly IMapper _mapper;
        readonly IMarketEndpoint _marketEndpoint;
        private readonly IUserRepository _userRepository;
        private readonly Services.Interfaces.ITradingAccountsService _tradingAccountsService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketsDetailsRepository(
            IMarketEndpoint marketEndpoint,
            IUserRepository userRepository,
            IMapper mapper,
            FenvaRex.Domain.Services.Interfaces.ITradingAccountsService tradingAccountsService)
        {
            _mapper = mapper;
            _marketEndpoint = marketEndpoint;
            _userRepository = userRepository;
            _tradingAccountsService = tradingAccountsService;
        }

        /// <summary>
        /// Looks up the minimum knockout distance for a market.
        /// </summary>
        public async Task<IMarketKnockoutMinDistance> GetKnockoutMinDistance(string marketId,
            CancellationToken token = default)
        {
            var response = await _marketEndpoint.GetKnockoutMinDistance(marketId, token);

            var knockoutMinDistance = _mapper.Map<IMarketKnockoutMinDistance>(response);

            return knockoutMinDistance;
        }

        /// <summary>
        /// Rates are requested for the client account of whichever trading account is current at
        /// call time. A current trading account must already be set, and switching accounts changes
        /// what the next call returns.
        /// </summary>
        public async Task<IList<IFxConversionRate>> GetFxConversionRates(CancellationToken token = default)
        {
            var response = await _marketEndpoint.GetConversionRateFxMarkets(_tradingAccountsService.CurrentTradingAccount.ClientAccountId, token);
            // Only the ConversionRateFxMarkets collection of the response is mapped; other fields
            // of the response are not passed on.
            var rates = _mapper.Map<IList<IFxConversionRate>>(response.ConversionRateFxMarkets);
            return rates;
        }
    }
}
