/*
 * Builds an IExceptionHandlingAction from the exception, the failed action's source and whether
 * the page changed after the action started.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Base
{
    public interface IExceptionHandlingActionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IExceptionHandlingAction Create(Exception exception, ActionSource actionSource, bool wasPageChangedSinceActionStart);
    }
}
