using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using System;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.SearchMarkets
{
    /// <summary>
    /// Catch-all for market search failures; the view model type gives the handler its search
    /// screen context.
    /// </summary>
    [ExceptionHandlerFor(typeof(SearchMarketsAction))]
    public class SearchMarketsActionExceptionHandler : ContextExceptionHandler<Exception, ISearchMarketsViewModel>
    {
    }
}
