/*
 * Contract for a parameterized action run through ExecuteGuarded, combining IAction and
 * IExecutionContextHolder.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Base.Interfaces
{
    public interface IGuardedAction<TParameter> : IAction, IExecutionContextHolder
    {
        Task ExecuteGuarded(TParameter parameter, CancellationToken cancellationToken = default);
    }
}
