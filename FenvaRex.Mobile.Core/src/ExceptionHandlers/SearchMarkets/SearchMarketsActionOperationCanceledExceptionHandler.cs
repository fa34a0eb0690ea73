using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using System;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.SearchMarkets
{
    /// <summary>
    /// Own handler for cancellation, kept apart from the catch-all for search failures.
    /// </summary>
    [ExceptionHandlerFor(typeof(SearchMarketsAction))]
    public class SearchMarketsActionOperationCanceledExceptionHandler : ExceptionHandler<OperationCanceledException>
    {
        /// <summary>
        /// A search cancelled by the next query (or by leaving the screen) ends quietly.
        /// </summary>
        protected override bool OnHandle(OperationCanceledException exception) => true;
    }
}
