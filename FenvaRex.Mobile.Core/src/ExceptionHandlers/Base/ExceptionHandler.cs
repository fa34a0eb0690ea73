/*
 * Base for handlers of one exception type: CanHandle accepts any exception assignable to
 * TException, and the untyped Handle routes an action to the typed Handle, which passes it on to
 * HandleByOnHandle.
 */
using System;
using System.Threading.Tasks;
using NLog;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Base
{
    public abstract partial class ExceptionHandler<TException> : ExceptionHandlerBase<TException>, IExceptionHandler<TException>
        where TException : Exception
    {
        private static Logger AnotarLogger;

        public virtual Task Handle(IExceptionHandlingAction<TException> exceptionHandlingAction) => HandleByOnHandle(exceptionHandlingAction);

        public virtual Task<bool> CanHandle(Exception exception) => Task.FromResult(exception is TException);

        public object Context { get; set; }

        /// <summary>
        /// Any non-null context by default; handlers that need a particular kind narrow this.
        /// </summary>
        public virtual bool IsValidContext(object context) => context != null;

        /// <summary>
        /// An action whose exception type is not TException is not cast; the handler skips it and
        /// returns an already completed task.
        /// </summary>
        public Task Handle(IExceptionHandlingAction exceptionHandlingAction) =>
            exceptionHandlingAction is IExceptionHandlingAction<TException> typedAction ? Handle(typedAction) : Task.CompletedTask;
    }
}
