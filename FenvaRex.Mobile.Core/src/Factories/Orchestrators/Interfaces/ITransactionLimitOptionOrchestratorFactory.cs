using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Orchestrators.Interfaces
{
    /// <summary>
    /// Gives each stop or limit option the orchestrator that keeps its values worked out.
    /// </summary>
    public interface ITransactionLimitOptionOrchestratorFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ITransactionLimitOptionOrchestrator Create(ISelectableTransactionLimitOption subject);
    }
}
