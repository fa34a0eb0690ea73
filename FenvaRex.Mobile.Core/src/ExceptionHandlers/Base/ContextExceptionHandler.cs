using System;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Base
{
    /// <summary>
    /// A handler that holds its context weakly, so the context can be collected while the handler
    /// still exists.
    /// </summary>
    public abstract class ContextExceptionHandler<TException, TContext> : ExceptionHandler<TException>,
        IContextExceptionHandler<TException, TContext>
        where TException : Exception
        where TContext : class
    {
        private readonly WeakReference<TContext> _context;

        public WeakReference<TContext> Context => _context;

        /// <summary>
        /// Only a context of the handler's own context type is taken.
        /// </summary>
        public override bool IsValidContext(object context) => context is TContext;
    }
}
