/*
 * Implemented by types that carry an execution context, which they expose through
 * ExecutionContext.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces
{
    public interface IExecutionContextHolder
    {
        IExecutionContext ExecutionContext { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
