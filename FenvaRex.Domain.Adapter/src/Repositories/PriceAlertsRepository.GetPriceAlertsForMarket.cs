/*
 * Loads the account's price alerts and the known markets, then builds the price alerts aggregate
 * from them. Before that, it may send one alert's market status to the price alert endpoint. A
 * predefined alert is updated when its locally known status differs from the one on the alert. Any
 * other alert id is updated whenever its market is known locally. CreateOcoOrderDetails turns the
 * alert's OCO details into the request model that both update paths use.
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
    public partial class PriceAlertsRepository {
        /// <summary>
        /// alertId picks the one alert whose status may be sent. A null id skips the second path
        /// and matches only predefined alerts whose id is also null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IPriceAlertsAggregate> GetPriceAlertsForMarket(int? alertId, CancellationToken cancellationToken)
        {
            // Markets are read first so that both update paths and the aggregate can look up a
            // market's status by id in MarketsById.
            var info = await _marketsRepository.GetMarketsAsync();
            var response = await _priceAlertEndpoint.GetPriceAlertsAsync().ConfigureAwait(false);
            // Built once as a list; every filter below, including the lazy ones passed to the
            // factory, reads this list.
            var alerts = response.Alert.ToList();
            // The limit comes from the first Details entry, so the response must carry at least
            // one.
            int maxAlerts = response.Details[0].MaximumAlerts;

            // Predefined alerts are found by comparing the type string with the enum name, exactly
            // and case-sensitively.
            List<SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.AlertDTO> predefine = alerts.Where(x => x.AlertType == AlertType.PREDEFINED.ToString()).ToList();
            // Gives null when no predefined alert has this id, and throws if more than one does. A
            // null alertId matches only alerts whose id is also null.
            var market = predefine.Where(x => x.AlertId == alertId).Select(x => x.Market).SingleOrDefault();

            if (market != null)
            {
                // The server's status is pushed only when the locally known market has a status
                // that differs from the one stored on the alert.
                var actualMarketStatus = info.MarketsById.ContainsKey(market.MarketId) ? info.MarketsById[market.MarketId].MarketStatus : null;
                // object.Equals is used, so whether two statuses count as equal depends on the
                // Equals of their types. A market missing from MarketsById, or one with a null
                // status, never triggers an update.
                bool hasMarketDetailsChanged = actualMarketStatus != null && !Equals(market.MarketStatus, actualMarketStatus);

                if (hasMarketDetailsChanged)
                {
                    MarketStatus marketStatusEndpoint = new MarketStatus(actualMarketStatus.MarketStatusType, actualMarketStatus.IsTradingHalted);

                    OcoOrdersDetails ocoOrderDetails = CreateOcoOrderDetails(market.OcoOrderDetails);

                    // Expiry is sent as DateTime.MinValue with its Specified flag off, and both
                    // deep links use the shared default id. DefaultInterval and StatusChangeTime
                    // are left null here, while the other path copies them from the alert.
                    // OwnerName is the logged-in trading account id as text, or null when no
                    // account information comes back.
                    SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Request.PriceAlertRequestDTO priceAlert = new SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Request.PriceAlertRequestDTO
                    {
                        MarketStatus = marketStatusEndpoint,
                        OwnerName = _userRepository.GetLoggedInUserAccountInformation().ResultInCurrentThread()?.TradingAccountId.ToString(),
                        ExpiryDateTime = DateTime.MinValue,
                        ExpiryDateTimeSpecified = false,
                        LowerDeepLinkId = CommonConstants.DEFAULT_DEEPLINK_ID,
                        UpperDeepLinkId = CommonConstants.DEFAULT_DEEPLINK_ID,
                        MarketId = actualMarketStatus.Market.MarketId,
                        DefaultInterval = null,
                        OcoOrderDetails = ocoOrderDetails,
                        StatusChangeTime = null
                    };
                    // Awaited before the aggregate is built; if the endpoint throws, the exception
                    // leaves this method and nothing is returned.
                    await _priceAlertEndpoint.UpdatePriceAlertsAsync(priceAlert).ConfigureAwait(false);
                }
            }
            else if (alertId != null)
            {
                // Reached for any non-null id that matched no predefined alert. When the alert is
                // found on a locally known market, the update is sent without comparing statuses first.
                var alert = alerts.Where(x => x.AlertId == alertId).Select(x => x).SingleOrDefault();
                // Searches all alerts, not only predefined ones; as in the lookup above,
                // SingleOrDefault throws when two alerts share the id.
                if (alert != null && info.MarketsById.ContainsKey(alert.Market.MarketId))
                {
                    var actMarketStatus = info.MarketsById.ContainsKey(alert.Market.MarketId) ? info.MarketsById[alert.Market.MarketId].MarketStatus : null;
                    MarketStatus marketStatusEndpoint = new MarketStatus(actMarketStatus.MarketStatusType, actMarketStatus.IsTradingHalted);

                    OcoOrdersDetails ocoOrderDetails = CreateOcoOrderDetails(alert.OcoOrderDetails);

                    SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Request.PriceAlertRequestDTO priceAlert = new SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Request.PriceAlertRequestDTO
                    {
                        MarketStatus = marketStatusEndpoint,
                        OwnerName = _userRepository.GetLoggedInUserAccountInformation().ResultInCurrentThread()?.TradingAccountId.ToString(),
                        ExpiryDateTime = DateTime.MinValue,
                        ExpiryDateTimeSpecified = false,
                        LowerDeepLinkId = CommonConstants.DEFAULT_DEEPLINK_ID,
                        UpperDeepLinkId = CommonConstants.DEFAULT_DEEPLINK_ID,
                        MarketId = actMarketStatus.Market.MarketId,
                        DefaultInterval = alert.DefaultInterval,
                        OcoOrderDetails = ocoOrderDetails,
                        StatusChangeTime = alert.StatusChangeTime
                    };
                    // Sent whenever the alert's market is known, even when its status already
                    // matches.
                    await _priceAlertEndpoint.UpdatePriceAlertsAsync(priceAlert).ConfigureAwait(false);
                }
            }

            // Built from the alerts as fetched, so any status update sent above is not reflected
            // in this result.
            return _priceAlertAggregateFactory.Create(new PriceAlertsWithMarkets { General = alerts.Where(x => x.AlertType == AlertType.GENERAL.ToString()), Predefined = alerts.Where(x => x.AlertType == AlertType.PREDEFINED.ToString()) }, info, maxAlerts);
        }

        /// <summary>
        /// Copies the endpoint DTO into the request model. A null DTO gives details with no orders
        /// and IsTradeOrderAttachToBet set to null.
        /// </summary>
        private OcoOrdersDetails CreateOcoOrderDetails(global::SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.OcoOrdersDetails ocoOrderDetailsDTO)
        {
            OcoOrdersDetails ocoOrderDetails = new OcoOrdersDetails();
            // Null when the DTO itself is null.
            ocoOrderDetails.IsTradeOrderAttachToBet = ocoOrderDetailsDTO?.IsTradeOrderAttachToBet;
            // A null order list and an empty one both leave the details with no orders.
            if (ocoOrderDetailsDTO?.OcoOrders != null && ocoOrderDetailsDTO.OcoOrders.Any())
            {
                foreach (var item in ocoOrderDetailsDTO.OcoOrders)
                {
                    // Each DTO order becomes one request order with the same alert id, bid, offer
                    // and direction, kept in the DTO's order.
                    OcoOrders ocoOrders = new OcoOrders();
                    ocoOrders.PriceAlertId = item.PriceAlertId;
                    ocoOrders.BidPrice = item.BidPrice;
                    ocoOrders.OfferPrice = item.OfferPrice;
                    ocoOrders.Direction = item.Direction;
                    ocoOrderDetails.OcoOrders.Add(ocoOrders);
                }
            }
            return ocoOrderDetails;
        }
    }
}
