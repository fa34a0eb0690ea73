/*
 * Builds price subscription tables keyed by a market id, behind an interface so callers can swap
 * in another factory. The id and the callback both go to the table's constructor, rather than the
 * callback being wrapped here in a listener with an updates processor as the per-account factories
 * do.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories
{
    /// <summary>
    /// Factory for creating LS Table Subscription Data objects based on DataTable objects.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PriceLsTableSubscriptionDataFactory : IPriceLsTableSubscriptionDataFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceLsTableSubscriptionDataFactory()
        {
        }

        /// <summary>
        /// marketId names a market, not a client account, and is passed through unchanged.
        /// </summary>
        public IPriceLsTableSubscriptionData Create(int marketId, Action<PriceDTO> updateReceivedAction)
        {
            // Each call returns a new table, so two calls with the same id give two separate
            // objects.
            return new PriceLsTableSubscriptionData(marketId, updateReceivedAction);
        }
    }
}
