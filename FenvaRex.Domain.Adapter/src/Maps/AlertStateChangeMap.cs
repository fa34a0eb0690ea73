using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class AlertStateChangeMap : IMap
    {
        /// <summary>
        /// Held for nested mappings of alert state changes.
        /// </summary>
        private readonly IMapper _mapper;
        [SourceTrace]
        public AlertStateChangeMap(IMapper mapper)
        {
            _mapper = mapper;
        }
        [SourceTrace]
        public void Register()
        {
            // A streamed alert becomes an alert change: its strategy id is the alert's id, its market rate the price it
            // fires at, its update status what happened to it.
            TypeAdapterConfig<PriceAlertDTO, AlertStateChange>.NewConfig()
                .MapWith(src => Change(src));
        }

        /// <summary>
        /// At or below is a falling alert, at or above a rising one (the direction follows the alert direction map,
        /// as for the alerts read over REST). An alert with a duration (days from the day it was created) is good till
        /// that date, one without good till cancelled.
        /// </summary>
        private AlertStateChange Change(PriceAlertDTO src)
        {
            var criterion = src.PriceDirection == CIPriceDirection.AtOrBelow ? AlertCriterion.AtOrBelow : AlertCriterion.AtOrAbove;
            return new AlertStateChange
            {
                AlertId = src.StrategyId ?? 0,
                MarketId = int.TryParse(src.MarketId, out var marketId) ? marketId : 0,
                AlertState = (AlertState)(int)(src.UpdateStatus ?? UpdateStatus.Added),
                CreateDate = src.DateTimeCreateUTC?.UtcDateTime ?? default,
                TriggeredDate = src.DateTimeTriggeredUTC?.UtcDateTime,
                Criterion = criterion,
                Direction = _mapper.Map<Direction>(criterion == AlertCriterion.AtOrBelow ? AlertDirection.Falling : AlertDirection.Rising),
                FillRate = (decimal)(src.MarketRate ?? 0),
                EmailAddress = src.EmailAccount,
                Expiry = src.Duration == null ? AlertExpiry.GTC : AlertExpiry.GTD,
                ExpiryDate = src.Duration == null ? null : src.DateTimeCreateUTC?.UtcDateTime.Date.AddDays(src.Duration.Value),
                Origin = Origin.DraleLia
            };
        }
    }
}
