/*
 * Handles API exceptions from closing positions, for both the multi-direction and the
 * same-direction close actions. It is typed with a position presentation object as context.
 * OnHandle awaits a shared extension check on the exception's code and answers with that result;
 * the constructor only stores the messenger and localization provider.
 */
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Helpers.v2;
using MvvmCross.Plugin.Messenger;
using NLog;
using Refit;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Positions
{
    [ExceptionHandlerFor(
        0, // Set ZERO ONLY for specific handlers which inherit from existing ExceptionHandler of higher priority. Look at the implementation of the handler for clarity.
        typeof(ICloseMultiDirectionPositionsAction),
        typeof(ICloseSameDirectionPositionsAction))]
    public class ClosePositionRequestFailedHandler : ContextExceptionHandler<ApiException, IPositionPO>, IClosePositionRequestFailedHandler
    {
        private readonly IMvxMessenger _messenger;
        private readonly ILocalizationProvider _localizationProvider;

        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        public ClosePositionRequestFailedHandler(
            IMvxMessenger messenger,
            ILocalizationProvider localizationProvider)
        {
            _messenger = messenger;
            _localizationProvider = localizationProvider;
        }

        /// <summary>
        /// The awaited bool from the extension is returned unchanged as this handler's answer.
        /// </summary>
        protected override async Task<bool> OnHandle(ApiException exception)
            => await exception.CheckIfApiNonActionableExceptionCode();
    }
}
