using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Factories.Orchestrators.Interfaces;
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
    }
}
