/*
 * Holds the dependencies of the handler for trading-account exceptions: a responder service for
 * the current transaction's trading-account exceptions, the localization provider, and a static
 * class logger. The constructor only stores the two services.
 */
using FenvaRex.Domain.Exceptions;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using NLog;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder
{
    public partial class TransactionTradingAccountExceptionHandler : ExceptionHandler<CiTradingAccountException>
    {
        private readonly ICurrentTransactionTradingAccountExceptionResponderService _currentTransactionTradingAccountExceptionResponderService;

        private readonly ILocalizationProvider _localizationProvider;

        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        public TransactionTradingAccountExceptionHandler(ICurrentTransactionTradingAccountExceptionResponderService currentTransactionTradingAccountExceptionResponderService,
                                                          ILocalizationProvider localizationProvider)
        {
            // Both services are stored as given, without null checks.
            _currentTransactionTradingAccountExceptionResponderService = currentTransactionTradingAccountExceptionResponderService;
            _localizationProvider = localizationProvider;
        }
    }
}
