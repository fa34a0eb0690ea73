/*
 * Abstract base for transaction option factories. The protected constructor stores a user
 * repository, a limit-option orchestrator factory and a currency repository once, in read-only
 * fields open to subclasses. Each subclass must supply the NfaOnTradeTitle and DefaultTitle texts.
 */
namespace FenvaRex.Mobile.Core.Factories.Options.Abstractions
{
    using Domain.Repositories.Interfaces;
    using Enums;
    using Localization.Interfaces;
    using Options;
    using Orchestrators.Interfaces;
    using System.Runtime.CompilerServices;

    public abstract class TransactionOptionFactory
    {
        /// <summary>
        /// The stop-loss and take-profit factories pass UserRepository and OrchestratorFactory into
        /// each option they build, and use CurrencyRepository to find the market's profit-and-loss
        /// currency.
        /// </summary>
        protected readonly IUserRepository UserRepository;
        protected readonly ITransactionLimitOptionOrchestratorFactory OrchestratorFactory;
        protected readonly ICurrencyRepository CurrencyRepository;
        protected abstract string NfaOnTradeTitle { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        protected abstract string DefaultTitle { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TransactionOptionFactory(IUserRepository userRepository, ITransactionLimitOptionOrchestratorFactory orchestratorFactory,
                                           ICurrencyRepository currencyRepository)
        {
            UserRepository = userRepository;
            OrchestratorFactory = orchestratorFactory;
            CurrencyRepository = currencyRepository;
        }
    }
}
