/*
 * Supplies two overrides for its confirmation-command base: SendUpdateRequest validates the
 * screen's take-profit and stop-loss options and, if they pass, sends a trade update built from
 * the confirmed position, and GetResult reads the position back by order id. The constructor
 * passes the shared services and the trades-and-orders notification source to the base. It keeps
 * the repositories, the transaction factory and a single validator for those later calls.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.TradeConfirmation
{
    /// <summary>
    /// The confirmed trade's take-profit and stop-loss sent as an update of its position, once the
    /// limit options validate; the position comes back from the repository.
    /// </summary>
    public partial class UpdateTradeCommandBuilder
    {
        public UpdateTradeCommandBuilder(ILocalizationProvider localizationProvider,
                                         ICheckAndCancelDisabledAssociatedStopLimitsAction checkAndCancelDisabledAssociatedStopLimitsAction,
                                         ICommonDialogsService dialogService,
                                         IPerformanceKPIService performanceKpiService,
                                         TradeAndOrderNotificationConfirmationTriggerAction tradeAndOrderNotificationConfirmationTriggerAction,
                                         ITradeTransactionFactory tradeTransactionFactory,
                                         ITradeRepository tradeRepository,
                                         IPositionsRepository positionsRepository,
                                         IUserRepository userRepository,
                                         ITransactionOptionsViewModelValidatorFactory validatorFactory)
            : base(localizationProvider, checkAndCancelDisabledAssociatedStopLimitsAction, dialogService, performanceKpiService,
                   tradeAndOrderNotificationConfirmationTriggerAction, NotificationConfirmationSource.TradesAndOrdersNotification)
        {
            _localizationProvider = localizationProvider;
            _tradeTransactionFactory = tradeTransactionFactory;
            _tradeRepository = tradeRepository;
            _positionsRepository = positionsRepository;
            _userRepository = userRepository;
            // The validator is created once here and reused by every SendUpdateRequest on this
            // builder.
            _validator = validatorFactory.Create();
        }

        /// <summary>
        /// The order id arrives as a long and is narrowed to int for the positions repository
        /// lookup.
        /// </summary>
        protected override Task<IPosition> GetResult(long orderId) => _positionsRepository.GetPosition((int)orderId);

        protected override async Task<ITradeOrder> SendUpdateRequest()
        {
            var validation = await _validator.ValidateAsync(DataContext);
            // IsValid is written back before the early return, so the screen sees the failed
            // validation; returning null means no update request is sent.
            DataContext.IsValid = validation.IsValid;
            if (!validation.IsValid)
                return null;

            // The confirmed result must be a position here; any other type makes this cast throw
            // InvalidCastException.
            var position = (IPosition)DataContext.TransactionResult;
            return await _tradeRepository.UpdateTrade(_tradeTransactionFactory.CreateUpdateTradeRequest(position, DataContext.TakeProfitOption, DataContext.StopLossOption));
        }
    }
}
