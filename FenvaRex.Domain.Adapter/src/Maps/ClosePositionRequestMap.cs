/*
 * Relies entirely on the registration in its base class, adding no mapping rule of its own.
 */
using FenvaRex.Domain.Adapter.Maps.Base;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class ClosePositionRequestMap : TransactionRequestMapBase
    {
        [SourceTrace]
        public override void Register()
        {
            base.Register();
        }
    }
}
