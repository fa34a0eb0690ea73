/*
 * Builds a stop-loss option for a transaction mode and market. The option gets the market's
 * profit-and-loss currency, the user and interesting-items repositories, the limit-option
 * orchestrator factory and the stop-loss validator factory. When a transaction result is passed,
 * SetInitialValues copies its direction, quantity, stop order id and trigger price, stop-loss type
 * and trailing points into the new option. With no result the option keeps its own defaults.
 */
namespace FenvaRex.Mobile.Core.Factories.Options
{
    using Abstractions;
    using Domain.Calculators.Interfaces;
    using Domain.Models.Enums;
    using Domain.Models.Interfaces.Base;
    using Domain.Pools.Interfaces;
    using Domain.Repositories.Interfaces;
    using Enums;
    using Interfaces;
    using Localization.Interfaces;
    using Options;
    using Options.Interfaces;
    using Orchestrators.Interfaces;
    using Core.PresentationObjects.SmartSignals.Interfaces;
    using System.Runtime.CompilerServices;
    using Validators.Interfaces;
    using Common;
    using Services.Interfaces;
    using Domain.Models.Interfaces;
    using Factories.Orchestrators.Interfaces;

    [SOLRIRO.FenvaRex.Common.SingleInstanceIoCRegistration(false)]
    public class StopLossTransactionOptionFactory : TransactionOptionFactory, IStopLossTransactionOptionFactory
    {
        /// <summary>
        /// Passed into each option this factory creates; the take-profit factory has no such
        /// dependency.
        /// </summary>
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IStopLossValidatorFactory _validatorFactory;
        private readonly IAssociatedPositionsCalculator _associatedPositionsCalculator;
        private readonly IOpenPositionsPool _openPositionsPool;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLossTransactionOptionFactory(IUserRepository userRepository, ITransactionLimitOptionOrchestratorFactory orchestratorFactory,
                                                ICurrencyRepository currencyRepository, IInterestingItemsRepository interestingItemsRepository,
                                                IStopLossValidatorFactory validatorFactory, IAssociatedPositionsCalculator associatedPositionsCalculator,
                                                IOpenPositionsPool openPositionsPool)
            : base(userRepository, orchestratorFactory, currencyRepository)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _validatorFactory = validatorFactory;
            _associatedPositionsCalculator = associatedPositionsCalculator;
            _openPositionsPool = openPositionsPool;
        }

        #region -- Properties --

        protected override string NfaOnTradeTitle { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        protected override string DefaultTitle { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        #endregion

        /// <summary>
        /// A stop-loss for the market, filled in from the stop of the order or position given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Core.Options.Interfaces.IStopLossSelectableTransactionOption Create(TransactionMode mode, IMarket market, ITransactionResultBase transactionResultBase = null)
        {
            // A new option is made on each call, and the profit-and-loss currency is looked up
            // from the market each time.
            var option = new Core.Options.StopLossSelectableTransactionOption(mode, market, CurrencyRepository.FindProfitAndLossCurrency(market), UserRepository,
                                                                 _interestingItemsRepository, OrchestratorFactory, _validatorFactory);
            // A null result leaves the option exactly as constructed.
            if (transactionResultBase != null)
                SetInitialValues(option, transactionResultBase);
            return option;
        }

        #region -- SetInitialValues Method

        /// <summary>
        /// First sets OrderPrice from an IOrder's trigger price, or to null when the result is not
        /// an order or has no trigger price. Then it fills the option from the stop order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInitialValues(Core.Options.Interfaces.IStopLossSelectableTransactionOption option, ITransactionResultBase transactionResultBase)
        {
            // An order's stop is kept at its distance from the order's price.
            option.OrderPrice = (transactionResultBase as IOrder)?.TriggerPrice?.Value;
            // A missing StopOrder makes the id and trigger price null and the has-stop argument
            // false.
            var stopOrder = transactionResultBase.StopOrder;
            // The cast to the concrete class holds because Create only ever passes a
            // StopLossSelectableTransactionOption. The type is read once so both of its uses
            // agree. The last argument is true for every stop-loss type other than Regular, and
            // false for Regular.
            var stopLossType = transactionResultBase.GetStopLossType();
            ((Core.Options.StopLossSelectableTransactionOption)option).SetInitialValues(transactionResultBase.Direction, (int?)stopOrder?.OrderId,
                stopOrder?.TriggerPrice?.Value, transactionResultBase.Quantity?.Value, stopOrder != null, stopLossType,
                transactionResultBase.GetTrailingPoints(), stopLossType != StopLossType.Regular);
        }

        /// <summary>
        /// Create never reaches this overload, because its argument is typed as
        /// ITransactionResultBase; the body is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInitialValues(Core.Options.Interfaces.IStopLossSelectableTransactionOption option, ISmartSignalPO signal)
        {
        }
        #endregion
    }
}
