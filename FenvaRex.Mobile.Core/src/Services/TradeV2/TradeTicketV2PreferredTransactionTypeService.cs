/*
 * Picks the side a trade ticket opens with and remembers the last choice for each market. A stored
 * choice other than Auto wins. Otherwise, markets allowing both bid and offer follow the buy-last
 * preference, and all other markets get Offer. It also reports whether a Bid or Offer on a spot FX
 * market must be forced.
 */
using FenvaRex.Mobile.Core.Utilities.Extensions;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using MvvmCross;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    public class TradeTicketV2PreferredTransactionTypeService : ITradeTicketV2PreferredTransactionTypeService
    {
        private readonly IClientPreferencesRepository _clientPreferencesRepository;

        public TradeTicketV2PreferredTransactionTypeService(IClientPreferencesRepository clientPreferencesRepository)
        {
            _clientPreferencesRepository = clientPreferencesRepository;
        }

        public async Task<TransactionTypeV2> GetPreferredTransactionType(IMarketPO marketPO)
        {
            // The order type last chosen on this market comes first.
            var lastSelected = await _clientPreferencesRepository.Get<TransactionTypeV2>(LastSelectedTransactionTypeKey(marketPO.Id));
            // A stored Auto counts as no choice and falls through to the defaults.
            if (lastSelected != null && lastSelected.Value != TransactionTypeV2.Auto)
            {
                return lastSelected.Value;
            }

            if (marketPO.AllowsBidAndOffer())
            {
                // bool.Parse accepts only True or False, ignoring case and surrounding spaces; any
                // other stored text throws.
                var defaultToBuyLastOnTradeTicket =
                    bool.Parse((await _clientPreferencesRepository.GetPreference(PreferenceKey.DefaultToBuyLastOnTradeTicket)).Value);

                // Example: a preference of True gives Offer, and False gives Bid.
                return defaultToBuyLastOnTradeTicket ? TransactionTypeV2.Offer : TransactionTypeV2.Bid;
            }

            return TransactionTypeV2.Offer;
        }

        public async Task<bool> ShouldForceTransactionType(int marketId, TransactionTypeV2 transactionTypeV2)
        {
            // The && short-circuits, so only a matching side triggers the blocking market lookup.
            // Bid or Offer causes at most one lookup, and Auto causes none.
            if (IsForexAndTransactionType(marketId, TransactionTypeV2.Bid, transactionTypeV2) ||
                IsForexAndTransactionType(marketId, TransactionTypeV2.Offer, transactionTypeV2))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Stored as the enum name under the per-market key that GetPreferredTransactionType reads.
        /// </summary>
        public async Task SaveLastSelectedTransactionTypeForMarketId(int marketId, TransactionTypeV2 transactionTypeV2) =>
            await _clientPreferencesRepository.Save(LastSelectedTransactionTypeKey(marketId), transactionTypeV2.ToString());

        /// <summary>
        /// A forex market whose side is the one given.
        /// </summary>
        private static bool IsForexAndTransactionType(int marketId, TransactionTypeV2 side, TransactionTypeV2 transactionTypeV2) =>
            transactionTypeV2 == side && Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(marketId).GetAwaiter().GetResult()?.IsSpotFX == true;

        /// <summary>
        /// Example: market 42 gives TRADE_TICKET_V2_TRANSACTION_TYPE_42.
        /// </summary>
        private static string LastSelectedTransactionTypeKey(int marketId) => $"TRADE_TICKET_V2_TRANSACTION_TYPE_{marketId}";
    }
}
