using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Navigation
{
    public static class ExecutionContextHolderNavigationExtensions
    {
        /// <summary>
        /// The execution context of the command that ran this action, for the navigation it asks for.
        /// </summary>
        public static IExecutionContext GetLatestCommandContext(this IExecutionContextHolder holder) => holder.ExecutionContext;
    }
}
