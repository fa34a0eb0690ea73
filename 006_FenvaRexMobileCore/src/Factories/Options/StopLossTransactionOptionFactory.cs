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
    using PresentationObjects.SmartSignals.Interfaces;
    using System.Runtime.CompilerServices;
    using Validators.Interfaces;
    using Common;
    using Services.Interfaces;
    using Models.Common.Base;

    /// <summary>
    /// Supplies the stop-loss titles to TransactionOptionFactory and keeps the stop-loss services
    /// next to the shared base dependencies.
    /// </summary>
    [SOLRIRO.FenvaRex.Common.SingleInstanceIoCRegistration(false)]
    public class StopLossTransactionOptionFactory : TransactionOptionFactory, IStopLossTransactionOptionFactory
    {
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IStopLossValidatorFactory _validatorFactory;
        private readonly ITransactionStopLossService _transactionStopLossService;
        private readonly IAssociatedPositionsCalculator _associatedPositionsCalculator;
        private readonly IOpenPositionsPool _openPositionsPool;

        #region -- Properties --

        /// <summary>
        /// Both titles are abstract in the base class, so every option factory must supply a pair.
        /// They are get-only, so they stay fixed once the object is built.
        /// </summary>
        protected override string NfaOnTradeTitle { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        protected override string DefaultTitle { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        #endregion

        #region -- SetInitialValues Method

        /// <summary>
        /// The two overloads seed an option either from a transaction result or from a smart
        /// signal. Both parameters are interfaces, so a literal null second argument is ambiguous
        /// and will not compile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInitialValues(Core.Options.Interfaces.IStopLossSelectableTransactionOption option, ITransactionResultBase transactionResultBase)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInitialValues(Core.Options.Interfaces.IStopLossSelectableTransactionOption option, ISmartSignalPO signal)
        {
        }
        #endregion
    }
}
