/*
 * Maps named signal-transition fields into a SignalStateTransitionDraleliaDTO; ClientRiskState is
 * a local alias for the SignalStatus enum.
 */
using System;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using ClientRiskState = SOLRIRO.FenvaRex.Endpoints.Signals.Enums.SignalStatus;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Abstractions;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps
{
	internal class SmartSignalsMap : MapBase<SignalStateTransitionDraleliaDTO>
	{
		/// <summary>
		/// NewState and PreviousState cast the value to string and trim it before a case-sensitive
		/// Enum.Parse. Padded text is therefore accepted, but a non-string value throws
		/// InvalidCastException. The numeric and bool entries parse the ToString text instead.
		/// </summary>
		public override Dictionary<string, Action<SignalStateTransitionDraleliaDTO, object>> Map => new Dictionary<string, Action<SignalStateTransitionDraleliaDTO, object>>()
		{
			{"MarketId", (p, v) => p.MarketId = (v == null || v.ToString() == string.Empty) ? (int?)null : int.Parse(v.ToString()) },
			{"NewState", (p, v) => p.NewState = (v == null || v.ToString() == string.Empty) ? (ClientRiskState?)null :  (ClientRiskState) Enum.Parse(typeof(ClientRiskState), ((string)v).Trim()) },
			{"PreviousState", (p, v) => p.PreviousState = (v == null || v.ToString() == string.Empty) ? (ClientRiskState?)null :  (ClientRiskState) Enum.Parse(typeof(ClientRiskState), ((string)v).Trim()) },
			{"Version", (p, v) => p.Version = (v == null || v.ToString() == string.Empty) ? (long?)null : long.Parse(v.ToString())},
			{"LongTradingIsBlocked", (p, v) => p.LongTradingIsBlocked = (v == null || v.ToString() == string.Empty) ? (bool?)null : bool.Parse(v.ToString())}
		};
	}
}
