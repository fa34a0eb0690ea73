/*
 * Extension methods that count the subscribers of a generic event handler, treating a null handler
 * as having none.
 */
using System;
using System.Diagnostics.CodeAnalysis;
#nullable enable

namespace FenvaRex.Domain.Utilities
{
    [ExcludeFromCodeCoverage]
    public static class EventHandlerExtensions
    {
        public static int GetObserversCount<T>(this EventHandler<T>? eventHandler) =>
            eventHandler == null ? 0 : eventHandler.GetInvocationList().Length;

        /// <summary>
        /// Because this is an extension method, it can be called on a null handler and then returns
        /// false.
        /// </summary>
        public static bool IsSingleObserver<T>(this EventHandler<T>? eventHandler) =>
            eventHandler.GetObserversCount() == 1;
    }
}
