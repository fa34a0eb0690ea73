using System;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Base
{
    /// <summary>
    /// Holds the synchronous handling hook of <see cref="ExceptionHandler{TException}"/>; the API-failure hook, which reads the
    /// server's answer asynchronously, stands in the handler itself, so each handler overrides the one shape it needs.
    /// </summary>
    public abstract class ExceptionHandlerBase<TException>
        where TException : Exception
    {
        /// <summary>
        /// Whether the exception is dealt with, so that no later handler takes it; none is by default.
        /// </summary>
        protected virtual bool OnHandle(TException exception) => false;
    }
}
