using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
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
        /// <summary>
        /// A failed search leaves its screen with no results; the failure goes on to the default handlers, which tell the user.
        /// </summary>
        public override Task Handle(IExceptionHandlingAction<Exception> exceptionHandlingAction)
        {
            if (((IExceptionHandler)this).Context is ISearchMarketsViewModel searchMarketsViewModel)
            {
                searchMarketsViewModel.Items = new CiObservableCollection<IMarketPO>();
            }

            return Task.CompletedTask;
        }
    }
}
