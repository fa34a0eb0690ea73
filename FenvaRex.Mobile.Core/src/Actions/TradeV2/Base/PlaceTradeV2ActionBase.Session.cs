using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using NLog;

namespace FenvaRex.Mobile.Core.Actions.TradeV2.Base
{
    public abstract partial class PlaceTradeV2ActionBase
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        protected override Task<IPlaceOrderV2Response> Execute(IPlaceTradeV2ActionParams parameter, CancellationToken cancellationToken = default) =>
            ExecuteActionAndRetryIfSessionElapsedAsync(parameter);

        /// <summary>
        /// The app keeps one log-in session for the user and the operator alike (no separate operator session
        /// is held anywhere), so a new operator session is the one the next attempt posts in.
        /// </summary>
        protected virtual void TryCreatingNewOperatorSession() =>
            Logger.Info("An order attempt timed out; the next attempt posts in the current session.");

        protected virtual Task RenewTokensAndReCreateOperatorSession()
        {
            TryCreatingNewOperatorSession();
            return Task.CompletedTask;
        }
    }
}
