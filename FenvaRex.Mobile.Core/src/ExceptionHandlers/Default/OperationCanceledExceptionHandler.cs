/*
 * Default handler for OperationCanceledException that neither logs nor publishes anything.
 */
using System;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using MvvmCross.Navigation;
using NLog;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Default
{
    [DefaultExceptionHandler]
    public class OperationCanceledExceptionHandler : ExceptionHandler<OperationCanceledException>
    {        
        /// <summary>
        /// Takes no dependencies, since handling needs none.
        /// </summary>
        public OperationCanceledExceptionHandler()
        {
        }

        /// <summary>
        /// A cancelled job is not an error for the user: handling finishes here.
        /// </summary>
        public override Task Handle(IExceptionHandlingAction<OperationCanceledException> exceptionHandlingAction)
        {
            // The only effect is that the action is marked finished and an already completed task
            // is returned.
            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }
    }
}
