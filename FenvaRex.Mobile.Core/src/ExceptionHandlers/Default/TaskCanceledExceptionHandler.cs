/*
 * Default handler for TaskCanceledException, which derives from OperationCanceledException. It
 * behaves like the cancellation handler, without logging or messages, and ends handling.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using MvvmCross.Navigation;
using NLog;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Default
{
    [DefaultExceptionHandler]
    public class TaskCanceledExceptionHandler : ExceptionHandler<TaskCanceledException>
    {        
        /// <summary>
        /// No dependencies are needed, so the constructor is empty.
        /// </summary>
        public TaskCanceledExceptionHandler()
        {
        }

        /// <summary>
        /// A cancelled job is not an error for the user: handling finishes here.
        /// </summary>
        public override Task Handle(IExceptionHandlingAction<TaskCanceledException> exceptionHandlingAction)
        {
            // Marks the action finished and returns an already completed task; nothing is awaited.
            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }
    }
}
