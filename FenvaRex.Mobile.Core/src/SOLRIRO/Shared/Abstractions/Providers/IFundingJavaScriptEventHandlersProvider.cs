namespace SOLRIRO.Shared.Abstractions.Providers
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Represents the'Funding JS Event Handler' provider.
    /// </summary>
    public interface IFundingJavaScriptEventHandlersProvider
    {
        /// <summary>
        /// Maps JavaScript event names to the handlers invoked with each event's string payload.
        /// </summary>
        IDictionary<string, Action<string>> JsEventHandlers { get; }
    }
}
