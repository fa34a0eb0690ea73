/*
 * Builds the smart-signals subscription table for a callback that receives each
 * SignalStateTransitionDraleliaDTO, behind an interface so callers can swap in another factory. No
 * account or market id is taken and no listener is built here; the callback goes straight to the
 * table's constructor.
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
    public class SmartSignalsLsTableSubscriptionDataFactory : ISmartSignalsLsTableSubscriptionDataFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmartSignalsLsTableSubscriptionDataFactory()
        {
        }

        /// <summary>
        /// Only the callback is needed, so the resulting table is not scoped to any account or
        /// market.
        /// </summary>
        public ISmartSignalsLsTableSubscriptionData Create(Action<SignalStateTransitionDraleliaDTO> updateReceivedAction)
        {
            // Each call returns a fresh table, so callers that want one shared subscription must
            // keep the instance they get.
            return new SmartSignalsLsTableSubscriptionData(updateReceivedAction);
        }
    }
}
