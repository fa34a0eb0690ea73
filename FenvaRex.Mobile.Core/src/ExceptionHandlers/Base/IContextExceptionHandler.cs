/*
 * An exception handler bound to a context that it holds only through a WeakReference, so holding
 * the handler does not keep the context alive.
 */
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Base
{
    public interface IContextExceptionHandler<TException, TContext> : IExceptionHandler<TException> where TException : Exception where TContext : class
    {
        WeakReference<TContext> Context { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
