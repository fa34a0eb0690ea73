/*
 * Loads price alerts from the endpoint and turns them into domain alerts held in one aggregate; it
 * also deletes and creates alerts through the same endpoint. GetPriceAlertsAggregate fetches the
 * alert DTOs and collects their distinct market ids. It asks the markets repository for those
 * markets in one call. Each DTO is then passed with its market to CreatePriceAlert. The resulting
 * list goes to the aggregate factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using MapsterMapper;
using FenvaRex.Domain.Adapter.Outputs;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.Enums;
using MarketStatus = SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.MarketStatus;

namespace FenvaRex.Domain.Adapter.Repositories {
    [SingleInstanceIoCRegistration(false)]
    public partial class PriceAlertsRepository : IPriceAlertsRepository {
        private readonly IMarketsRepository _marketsRepository;
        private readonly IPriceAlertEndpoint _priceAlertEndpoint;
        private readonly IPriceAlertAggregateFactory _priceAlertAggregateFactory;
        private readonly IMapper _mapper;
        private readonly IUserRepository _userRepository;
        private readonly IPriceAlertFactory _priceAlertFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertsRepository(IMarketsRepository marketsRepository,
            IPriceAlertEndpoint priceAlertEndpoint, IPriceAlertAggregateFactory priceAlertAggregateFactory,
            IMapper mapper, IUserRepository userRepository, IPriceAlertFactory priceAlertFactory)
        {
            _priceAlertFactory = priceAlertFactory;
            _marketsRepository = marketsRepository;
            _priceAlertEndpoint = priceAlertEndpoint;
            _priceAlertAggregateFactory = priceAlertAggregateFactory;
            _mapper = mapper;
            _userRepository = userRepository;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IPriceAlertsAggregate> GetPriceAlertsAggregate(CancellationToken ct = default)
        {
            var response = await _priceAlertEndpoint.GetPriceAlertsAsync(ct).ConfigureAwait(false);
            // The response is materialized once because the alerts are read three times below:
            // once for market ids and twice in the type filters.
            var alerts = response.Alert.ToList();
            // Duplicate ids are removed so each market is requested once; for example, alerts on
            // markets 7, 7 and 9 ask for [7, 9].
            var info = await _marketsRepository.GetMarketsByIds(alerts.Select(x => x.Market.MarketId).Distinct().ToList(), ct);

            // Alerts are split by comparing AlertType to the enum names. An alert whose type is
            // neither GENERAL nor PREDEFINED lands in neither list.
            return _priceAlertAggregateFactory.Create(alerts.Where(x => x.AlertType == AlertType.GENERAL.ToString())
                .Concat(alerts.Where(x => x.AlertType == AlertType.PREDEFINED.ToString()))
                .Select(x => CreatePriceAlert(x, info.GetMarketById(x.Market.MarketId))).ToList());
        }

        /// <summary>
        /// A rising alert fires at or above its target price, a falling one at or below it; the
        /// direction follows the alert direction map.
        /// </summary>
        private IPriceAlert CreatePriceAlert(SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.AlertDTO alert, IMarket market)
        {
            // Only the exact, case-sensitive Falling name gives Falling; any other string,
            // including null or "falling", is treated as Rising.
            var alertDirection = alert.Direction == AlertDirection.Falling.ToString() ? AlertDirection.Falling : AlertDirection.Rising;
            var criterion = alertDirection == AlertDirection.Falling ? AlertCriterion.AtOrBelow : AlertCriterion.AtOrAbove;
            // A missing AlertId or TargetPrice becomes 0 through GetValueOrDefault. An expiry date
            // selects AlertExpiry.GTD and is passed on; without one the alert is GTC and the date
            // argument is null.
            return _priceAlertFactory.Create(alert.AlertId.GetValueOrDefault(), market, _mapper.Map<Direction>(alertDirection), criterion, alert.TargetPrice.GetValueOrDefault(),
                alert.ExpiryDateTime.HasValue ? AlertExpiry.GTD : AlertExpiry.GTC, alert.ExpiryDateTime, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<bool> DeletePriceAlert(int alertId, CancellationToken ct = default) {
            // The result is true whenever the endpoint call completes. A failed call surfaces as
            // the exception from the await, not as false.
            await _priceAlertEndpoint.DeletePriceAlert(alertId, ct).ConfigureAwait(false);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<int> SavePriceAlert(IPriceAlert priceAlert, CancellationToken ct = default) {
            // The injected mapper builds the request DTO from the domain alert, so the
            // field-by-field mapping comes from its configuration.
            var result = await _priceAlertEndpoint.CreatePriceAlert(_mapper.Map<SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Request.PriceAlertRequestDTO>(priceAlert), ct).ConfigureAwait(false);
            // Returns the id assigned by the server, not a value taken from the input alert.
            return result.AlertId;
        }
    }
}
