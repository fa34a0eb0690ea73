using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Adapter.Inputs;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.Market;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;
using static FenvaRex.Domain.Adapter.Common.Localization;
using FenvaRex.Domain.Adapter.Common.Exceptions;

namespace FenvaRex.Domain.Adapter.Service
{
    [SingleInstanceIoCRegistration(false)]
    public partial class MarketsApiService : IMarketsAPIService
    {
        private readonly Lazy<IMarketEndpoint> _marketEndpoint;
        private readonly ITradingAccountsService _tradingAccountsService;
        private readonly IFilterSettingsBuilder _filterSettingsBuilder;

        /// <summary>
        /// Lets only one GetMarkets call reach the endpoint at a time. Searches and tag browsing
        /// are not gated by it.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);

        public MarketsApiService
        (
            Lazy<IMarketEndpoint> marketEndpoint,
            ITradingAccountsService tradingAccountsService,
            IFilterSettingsBuilder filterSettingsBuilder)
        {
            _marketEndpoint = marketEndpoint;
            _tradingAccountsService = tradingAccountsService;
            _filterSettingsBuilder = filterSettingsBuilder;
        }

        public async Task<IList<ApiMarketInformationDTO>> GetMarketsByIds(int[] marketsIds, CancellationToken token = default)
        {
            // The wait ignores the token, so cancelling does not release a caller still queued
            // here. Only the request itself sees the token.
            await _semaphore.WaitAsync();

            try
            {
                var response = await _marketEndpoint.Value.QueryListMarkets(_tradingAccountsService.AccountType, new ApiMarketIdListDTO(marketsIds), token);

                // A null response is turned into a MappingException so callers never get a null
                // list object from here.
                if (response is null)
                {
                    throw new MappingException(localize("Models__General_UnmappableResponse",
                        "A mapped response was expected but the mapper was unable to determine a suitable return object."));
                }

                return response.MarketInformation;
            }
            finally
            {
                // Released in finally so a throwing request or a null check does not leave later
                // calls blocked.
                _semaphore.Release();
            }
        }

        public async Task<IList<ApiMarketInformationDTO>> SearchMarkets(IMarketSearchForm form, CancellationToken token = default)
        {
            // The domain form is first turned into the endpoint's query fields. Account type
            // always comes from the current trading account service.
            var queryForm = _filterSettingsBuilder.BuildSearchMarketsForm(form);

            var response =
                await _marketEndpoint.Value.SearchMarkets(
                    _tradingAccountsService.AccountType,
                    queryForm.SearchByMarketName,
                    queryForm.WebTradeable,
                    queryForm.MaxResults,
                    token);

            if (response == null)
            {
                throw new MappingException(localize("Models__General_UnmappableResponse",
                    "A mapped response was expected but the mapper was unable to determine a suitable return object."));
            }

            return response.Markets;
        }

        public async Task<IList<ApiMarketInformationDTO>> GetMarketsByTagId(int tagId, int maxResult, CancellationToken token = default)
        {
            var response = await _marketEndpoint.Value.SearchMarketsWithTags(_tradingAccountsService.AccountType, tagId, maxResult, token);

            if (response == null)
            {
                throw new MappingException(
                    localize("Models__General_UnmappableResponse",
                    "A mapped response was expected but the mapper was unable to determine a suitable return object."));
            }

            // Unlike the other queries, a missing Markets list becomes an empty list here.
            return response.Markets ?? new List<ApiMarketInformationDTO>();
        }
    }
}
