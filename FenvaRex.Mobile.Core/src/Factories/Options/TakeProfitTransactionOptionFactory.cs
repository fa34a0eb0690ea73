/*
 * Builds a take-profit option for a transaction mode and market. The option gets the market's
 * profit-and-loss currency, the user repository, the limit-option orchestrator factory and the
 * take-profit validator factory. When a transaction result is given, SetInitialValues copies its
 * direction, quantity and the limit order's id and trigger price into the option. It also keeps
 * that trigger price on the factory.
 */
namespace FenvaRex.Mobile.Core.Factories.Options
{
    using Abstractions;
    using Common;
    using Domain.Calculators.Interfaces;
    using Domain.Models;
    using Domain.Models.Enums;
    using Domain.Models.Interfaces.Base;
    using Domain.Pools.Interfaces;
    using Domain.Repositories.Interfaces;
    using Enums;
    using Interfaces;
    using Options;
    using Options.Abstractions;
    using Options.Interfaces;
    using Orchestrators.Interfaces;
    using Core.PresentationObjects.SmartSignals.Interfaces;
    using Services;
    using Services.Interfaces;
    using System.Runtime.CompilerServices;
    using Domain.Models.Interfaces;
    using Factories.Orchestrators.Interfaces;
    using Models.Common;
    using Validators.Interfaces;

    [SOLRIRO.FenvaRex.Common.SingleInstanceIoCRegistration(false)]
    public class TakeProfitTransactionOptionFactory : TransactionOptionFactory, ITakeProfitTransactionOptionFactory
    {
        private readonly ITakeProfitValidatorFactory _validatorFactory;
        private readonly IAssociatedPositionsCalculator _associatedPositionsCalculator;
        private readonly IOpenPositionsPool _openPositionsPool;

        /// <summary>
        /// Overwritten by each SetInitialValues call with the limit order's trigger price, or with
        /// null. Because it is a field on the factory, every call on the same instance shares it.
        /// </summary>
        private decimal? _triggerPriceValue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TakeProfitTransactionOptionFactory(IUserRepository userRepository, ITransactionLimitOptionOrchestratorFactory orchestratorFactory,
                                                  ICurrencyRepository currencyRepository, ITakeProfitValidatorFactory validatorFactory,
                                                  IAssociatedPositionsCalculator associatedPositionsCalculator, IOpenPositionsPool openPositionsPool)
            : base(userRepository, orchestratorFactory, currencyRepository)
        {
            _validatorFactory = validatorFactory;
            _associatedPositionsCalculator = associatedPositionsCalculator;
            _openPositionsPool = openPositionsPool;
        }

        protected override string NfaOnTradeTitle { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        protected override string DefaultTitle { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// A take-profit for the market, filled in from the limit of the order or position given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Core.Options.Interfaces.ITakeProfitSelectableTransactionOption Create(TransactionMode mode, IMarket market, ITransactionResultBase transactionResultBase = null)
        {
            // A new option is made per call. Unlike the stop-loss factory, no interesting-items
            // repository is passed.
            var option = new Core.Options.TakeProfitSelectableTransactionOption(mode, market, CurrencyRepository.FindProfitAndLossCurrency(market), UserRepository,
                                                                   OrchestratorFactory, _validatorFactory);
            // A null result leaves the option exactly as constructed.
            if (transactionResultBase != null)
                SetInitialValues(option, transactionResultBase);
            return option;
        }

        #region -- SetInitialValues Method

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInitialValues(Core.Options.Interfaces.ITakeProfitSelectableTransactionOption option, ITransactionResultBase transactionResultBase)
        {
            // OrderPrice comes from an IOrder's trigger price and is null for any other result or
            // when the price is missing.
            option.OrderPrice = (transactionResultBase as IOrder)?.TriggerPrice?.Value;
            // A missing LimitOrder gives a null id and price and a false has-limit argument. The
            // cast to the concrete class holds because Create only passes a
            // TakeProfitSelectableTransactionOption. Unlike the stop-loss case, no type or
            // trailing points are passed.
            var limitOrder = transactionResultBase.LimitOrder;
            _triggerPriceValue = limitOrder?.TriggerPrice?.Value;
            ((Core.Options.TakeProfitSelectableTransactionOption)option).SetInitialValues(transactionResultBase.Direction, (int?)limitOrder?.OrderId,
                _triggerPriceValue, transactionResultBase.Quantity?.Value, limitOrder != null);
        }

        /// <summary>
        /// Create never reaches this overload, because its argument is typed as
        /// ITransactionResultBase; the body is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInitialValues(Core.Options.Interfaces.ITakeProfitSelectableTransactionOption option, ISmartSignalPO signal)
        {
        }

        #endregion
    }
}
