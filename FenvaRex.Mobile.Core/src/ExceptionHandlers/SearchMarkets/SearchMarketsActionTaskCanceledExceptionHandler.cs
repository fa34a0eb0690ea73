using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.SearchMarkets
{
    /// <summary>
    /// TaskCanceledException derives from OperationCanceledException, so this handler is the
    /// narrower match.
    /// </summary>
    [ExceptionHandlerFor(typeof(SearchMarketsAction))]
    public class SearchMarketsActionTaskCanceledExceptionHandler : ExceptionHandler<TaskCanceledException>
    {
        /// <summary>
        /// A search cancelled by the next query (or by leaving the screen) ends quietly.
        /// </summary>
        protected override bool OnHandle(TaskCanceledException exception) => true;
    }
}
