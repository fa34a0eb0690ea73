/*
 * Subscribes to quote updates for one client account in RAW mode, with a listener delivering
 * QuoteDTO values to the callback.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions
{
    /// <summary>
    /// Dralelia subscription for quote update
    /// </summary>
    internal class QuoteSubscription : BaseClientAccountSubscription, IQuoteSubscription
    {
        public QuoteSubscription(int clientAccountId, Action<QuoteDTO> updateReceivedAction, IListenerBase<QuoteDTO> quoteListener = null) : base(clientAccountId)
        {
            // Uses the injected listener if one is given, and otherwise a QuoteListener that wraps
            // the callback.
            UpdatesListener = quoteListener ?? new QuoteListener(updateReceivedAction);
        }

        public override string Mode => "RAW";

        public override string DataAdapter => "QUOTES";

        /// <summary>
        /// Account 3 gets "ID.3" when UseNewAccountRestructureLogic is on, and the shared "QUOTES"
        /// group when it is off.
        /// </summary>
        public override string GroupName => UseNewAccountRestructureLogic ? base.GroupName : "QUOTES";
    }
}
