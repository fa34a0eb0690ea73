/*
 * Describes a failed action to exception handlers. It gives the source of the action that failed
 * and whether the page changed after the action started, and it carries a settable
 * HandlingShouldFinish flag. The generic form adds the exception itself and is covariant, so an
 * action for a specific exception can be used where one for a base exception is expected.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Base
{
    public interface IExceptionHandlingAction
    {
        bool HandlingShouldFinish { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        ActionSource FailedActionSource { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        bool WasPageChangedSinceActionStart { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }

    public interface IExceptionHandlingAction<out TException> : IExceptionHandlingAction where TException : Exception
    {
        TException Exception { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
