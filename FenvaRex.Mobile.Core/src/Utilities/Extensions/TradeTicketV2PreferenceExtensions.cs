using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.Utilities.Extensions
{
    /// <summary>
    /// What the V2 ticket's preferred transaction type reads: a client preference by its key, and whether a market
    /// quotes both its sides.
    /// </summary>
    public static class TradeTicketV2PreferenceExtensions
    {
        /// <summary>
        /// A preference by its key, as stored text; one the client never set reads as "False".
        /// </summary>
        public static async Task<IPreference<string>> GetPreference(this IClientPreferencesRepository repository, PreferenceKey key)
        {
            var name = key.ToString().ToPreferenceKey();
            return await repository.Get<string>(name) ?? new MappablePreference<string>(name, bool.FalseString);
        }

        /// <summary>
        /// A market that quotes a bid and an offer both.
        /// </summary>
        public static bool AllowsBidAndOffer(this IMarketPO marketPO) =>
            marketPO.BidValue > 0 && marketPO.OfferValue > 0;
    }
}
