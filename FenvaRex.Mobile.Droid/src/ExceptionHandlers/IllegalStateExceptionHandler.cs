/*
 * Handles a Java IllegalStateException raised in the context of an IRefreshWatchlistsAction by
 * marking handling as finished, then completing synchronously.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using Java.Lang;
using SOLRIRO.Watchlists.Application.Actions.Interfaces;

namespace FenvaRex.Mobile.Droid.ExceptionHandlers
{
    [ExceptionHandlerFor(0, typeof(IRefreshWatchlistsAction))]
    public class IllegalStateExceptionHandler : ContextExceptionHandler<IllegalStateException, IRefreshWatchlistsAction>, IIllegalStateExceptionHandler
    {
        public override Task Handle(IExceptionHandlingAction<IllegalStateException> exceptionHandlingAction)
        {
            // Only this flag is set; nothing is logged, shown or retried here.
            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }
    }
}
