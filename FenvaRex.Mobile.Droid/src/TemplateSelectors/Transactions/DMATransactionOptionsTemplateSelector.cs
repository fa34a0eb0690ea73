/*
 * Keeps the base transaction option mappings but adds or replaces the entry for order expiration
 * options with a DMA-specific layout.
 */
using SOLRIRO.TradeTicket.Shared.Models;

namespace FenvaRex.Mobile.Droid.TemplateSelectors.Transactions;

public class DMATransactionOptionsTemplateSelector : TransactionOptionsTemplateSelector
{
    public DMATransactionOptionsTemplateSelector()
    {
        TypeMapping[typeof(OrderExpirationTypeOption)] = Resource.Layout.dmaOrderExpirationItem;
    }
}
