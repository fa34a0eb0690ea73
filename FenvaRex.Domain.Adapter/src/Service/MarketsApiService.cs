/*
 * Fetches market information from the market endpoint in three ways: by market ids, by a search
 * form and by tag. Each request takes account details from the current trading account in
 * ITradingAccountsService. A null reply becomes a MappingException with a localized message. The
 * endpoint is lazy, so it is first built on the first request. Only the lookup by ids runs one
 * call at a time, through a semaphore.
 */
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
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Request;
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
        /// With a count of 1, at most one GetMarketsByIds call reaches the endpoint at a time while
        /// the others wait.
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
            // Later callers wait here until the running call releases in the finally block below.
            await _semaphore.WaitAsync();

            try
            {
                // Both ids sent come from this single read of the current account, so they belong
                // to the same account.
                var tradingAccount = _tradingAccountsService.CurrentTradingAccount;
                var response = await _marketEndpoint.Value.ListMarketInformation(new ListMarketInformationRequestDTO
                {
                    MarketIds = marketsIds,
                    TradingAccountId = tradingAccount.TradingAccountId,
                    ClientAccountId = tradingAccount.ClientAccountId
                }, token);

                if (response is null)
                {
                    throw new MappingException(localize("Models__General_UnmappableResponse",
                        "A mapped response was expected but the mapper was unable to determine a suitable return object."));
                }

                // Unlike GetMarketsByTagId, a reply with a null list is returned here as null.
                return response.MarketInformations;
            }
            finally
            {
                // Released in finally, so a throw, the MappingException included, does not leave
                // the semaphore held and stall every later call.
                _semaphore.Release();
            }
        }

        public async Task<IList<ApiMarketInformationDTO>> SearchMarkets(IMarketSearchForm form, CancellationToken token = default)
        {
            // The domain form is turned into the endpoint's query fields. The trading account
            // always comes from the current trading account service.
            var response =
                await _marketEndpoint.Value.ListMarketInformationSearch(new ListMarketSearchRequestDTO
                {
                    Query = form.Query,
                    SearchByMarketName = true,
                    SpreadProductType = form.FilterBySpreads,
                    CfdProductType = form.FilterByCFDS,
                    IncludeOptions = form.FilterByOptionsMarket,
                    TradingAccountId = _tradingAccountsService.CurrentTradingAccount.TradingAccountId
                }, token);

            // The search sends the trading account id but no client account id, unlike the lookup
            // by ids.
            if (response == null)
            {
                throw new MappingException(localize("Models__General_UnmappableResponse",
                    "A mapped response was expected but the mapper was unable to determine a suitable return object."));
            }

            return response.MarketInformations;
        }

        public async Task<IList<ApiMarketInformationDTO>> GetMarketsByTagId(int tagId, int maxResult, CancellationToken token = default)
        {
            var tradingAccount = _tradingAccountsService.CurrentTradingAccount;
            // Exactly one product flag is true. A SpreadBetting account asks for spread markets,
            // and any other account type asks for CFD markets. No account id is sent.
            var response = await _marketEndpoint.Value.FullSearchWithTags(new FullSearchWithTagsRequestDTO
            {
                TagId = tagId,
                MaxResults = maxResult,
                SpreadProductType = tradingAccount.TradingAccountType == FenvaRex.Domain.Models.Enums.AccountType.SpreadBetting,
                CfdProductType = tradingAccount.TradingAccountType != FenvaRex.Domain.Models.Enums.AccountType.SpreadBetting
            }, token);

            if (response == null)
            {
                throw new MappingException(
                    localize("Models__General_UnmappableResponse",
                    "A mapped response was expected but the mapper was unable to determine a suitable return object."));
            }

            // A reply without a list gives an empty list, so on success callers get a list, never
            // null.
            return response.MarketInformations ?? new List<ApiMarketInformationDTO>();
        }
    }
}
