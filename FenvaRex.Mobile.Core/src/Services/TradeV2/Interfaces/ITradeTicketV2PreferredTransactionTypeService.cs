/*
 * Gets a preferred V2 transaction type for a market, and saves the last selected type under a
 * market ID.
 */
using System.Threading.Tasks;

using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.Services.TradeV2.Interfaces
{
    public interface ITradeTicketV2PreferredTransactionTypeService
    {
        Task<TransactionTypeV2> GetPreferredTransactionType(IMarketPO marketPO);

        Task SaveLastSelectedTransactionTypeForMarketId(int marketId, TransactionTypeV2 transactionTypeV2);
    }
}
