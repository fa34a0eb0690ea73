/*
 * Handles API exceptions from the trade, create-order, update-order and v2 trade-placing actions.
 * OnHandle awaits a shared extension check on the exception's code and returns its result. The
 * messenger, localization provider and KPI service are taken by the constructor and stored;
 * OnHandle reads none of them.
 */
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Helpers.v2;
using MvvmCross.Plugin.Messenger;
using NLog;
using Refit;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder
{
    [ExceptionHandlerFor(
        0, // Set ZERO ONLY for specific handlers which inherit from existing ExceptionHandler of higher priority. Look at the implementation of the handler for clarity.
        typeof(ITradeAction),
        typeof(ICreateOrderAction),
        typeof(IUpdateOrderAction),
        typeof(IPlaceTradeV2Action))]
    public class ServerErrorExceptionHandler : ExceptionHandler<ApiException>
    {
        private readonly IMvxMessenger _mvxMessenger;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IPerformanceKPIService _performanceKPIService;

        /// <summary>
        /// NLog logger named after this class and shared by all instances.
        /// </summary>
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        public ServerErrorExceptionHandler(
            IMvxMessenger mvxMessenger,
            ILocalizationProvider localizationProvider,
            IPerformanceKPIService performanceKPIService)
        {
            _mvxMessenger = mvxMessenger;
            _localizationProvider = localizationProvider;
            _performanceKPIService = performanceKPIService;
        }

        /// <summary>
        /// This is the same extension check the close-position handler uses; the awaited bool is
        /// returned as it is.
        /// </summary>
        protected override async Task<bool> OnHandle(ApiException exception)
            => await exception.CheckIfApiNonActionableExceptionCode();
    }
}
