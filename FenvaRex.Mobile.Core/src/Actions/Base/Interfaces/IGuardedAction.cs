/*
 * Contract for a parameterless action run through ExecuteGuarded with an optional cancellation
 * token.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Base.Interfaces
{
    public interface IGuardedAction : IAction, IExecutionContextHolder
    {
        Task ExecuteGuarded(CancellationToken cancellationToken = default);
    }
}
