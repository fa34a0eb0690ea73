/*
 * A factory contract that builds price subscription data for one market id, with a callback for
 * each PriceDTO.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces
{
    public interface IPriceLsTableSubscriptionDataFactory
    {
        IPriceLsTableSubscriptionData Create(int marketId, Action<PriceDTO> updateReceivedAction);
    }
}
