/*
 * Sets up the shared limit option as a take-profit: it passes the "TakeProfit" title key and
 * assigns a validator built for the transaction mode.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Options.Abstractions;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;


namespace FenvaRex.Mobile.Core.Options
{
    /// <summary>
    /// Take-profit limit option; it adds no state and only passes on the base dirty check.
    /// </summary>
    public class TakeProfitSelectableTransactionOption : SelectableTransactionLimitOption, ITakeProfitSelectableTransactionOption
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TakeProfitSelectableTransactionOption(TransactionMode mode, IMarket market, ICurrency pnlCurrency, IUserRepository userRepository,
                                                     ITransactionLimitOptionOrchestratorFactory orchestratorFactory, ITakeProfitValidatorFactory validatorFactory)
            : base("TakeProfit", mode, market, pnlCurrency, userRepository, orchestratorFactory)
        {
            // Assigning the validator runs validation at once through the base setter. The factory
            // gets a function that returns this option, not the option itself.
            Validator = validatorFactory.Create(mode, () => this);
        }

        /// <summary>
        /// Adds nothing to the base rule: dirty when the base option is dirty, or when it is
        /// selected and its price differs from InitialPriceValue.
        /// </summary>
        public override bool IsDirty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return base.IsDirty;
            }
        }
    }
}
