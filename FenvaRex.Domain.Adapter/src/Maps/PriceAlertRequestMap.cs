using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using Mapster;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.Enums;

namespace FenvaRex.Domain.Adapter.Maps
{
	/// <summary>
	/// The create and update request of an alert: its market, level and side (a rising alert fires at
	/// or above its level, a falling one at or below it) and its expiry date when it has one.
	/// </summary>
	public class PriceAlertRequestMap : IMap
	{
		public void Register()
		{
			TypeAdapterConfig<IPriceAlert, PriceAlertRequestDTO>.NewConfig().MapWith(x => new PriceAlertRequestDTO
			{
				AlertId = x.AlertId == 0 ? null : x.AlertId,
				MarketId = x.Market.Id,
				TargetPrice = x.FillRate == null ? null : x.FillRate.Value,
				Direction = (x.Criterion == AlertCriterion.AtOrBelow ? AlertDirection.Falling : AlertDirection.Rising).ToString(),
				ExpiryDateTime = x.ExpiryDate ?? default,
				ExpiryDateTimeSpecified = x.ExpiryDate != null
			});
		}
	}
}
