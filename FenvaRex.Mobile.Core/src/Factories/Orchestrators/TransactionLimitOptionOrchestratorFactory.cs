/*
 * Wraps a selectable transaction limit option in a new orchestrator on each call. The factory
 * holds no state, so each orchestrator depends only on the subject passed to it.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Factories.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Orchestrators;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Orchestrators
{
    /// <summary>
    /// Has no dependencies; each orchestrator gets its state from the call that creates it.
    /// </summary>
    public class TransactionLimitOptionOrchestratorFactory : ITransactionLimitOptionOrchestratorFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TransactionLimitOptionOrchestratorFactory()
        {

        }

        /// <summary>
        /// Nothing is cached, so two calls with the same subject give two separate orchestrators.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITransactionLimitOptionOrchestrator Create(ISelectableTransactionLimitOption subject) => new TransactionLimitOptionOrchestrator(subject);
    }
}
