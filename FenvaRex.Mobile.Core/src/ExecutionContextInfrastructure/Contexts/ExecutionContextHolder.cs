using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Contexts
{
    /// <summary>
    /// Hands out the execution context a repository call must be given.
    /// </summary>
    public static class ExecutionContextHolder
    {
        /// <summary>
        /// A fresh context for one call.
        /// </summary>
        public static IExecutionContext MandatoryContext => new ExecutionContext();
    }
}
