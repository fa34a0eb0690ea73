using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Base
{
    public interface IExceptionHandler
    {
        /// <summary>
        /// The non-generic overload lets handlers be stored and called without knowing their
        /// exception type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Handle(IExceptionHandlingAction exception);
        /// <summary>
        /// Asynchronous, so deciding whether to handle can await before answering.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> CanHandle(Exception exception);

        /// <summary>
        /// What the handler works against (e.g. the screen that raised the exception), offered by
        /// the exception guard; null until one is accepted.
        /// </summary>
        object Context { get; set; }

        /// <summary>
        /// Whether the handler accepts <paramref name="context"/> as its Context.
        /// </summary>
        bool IsValidContext(object context);
    }

    /// <summary>
    /// Contravariant exception type: a handler for a base exception can serve for derived ones.
    /// </summary>
    public interface IExceptionHandler<in TException> : IExceptionHandler where TException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Handle(IExceptionHandlingAction<TException> exceptionHandlingAction);
    }
}
