namespace FenvaRex.Mobile.Core.Factories.Options
{
    using Abstractions;
    using Application.Extensions;
    using Common;
    using Domain.Calculators.Interfaces;
    using Domain.Models;
    using Domain.Models.Enums;
    using Domain.Models.Interfaces.Base;
    using Domain.Pools.Interfaces;
    using Domain.Repositories.Interfaces;
    using Enums;
    using Interfaces;
    using MvvmCross.AppIntegration.Logging.Attributes;
    using Options;
    using Options.Abstractions;
    using Options.Interfaces;
    using Orchestrators.Interfaces;
    using PresentationObjects.SmartSignals.Interfaces;
    using Services;
    using Services.Interfaces;
    using System.Runtime.CompilerServices;
    using Models.Common.Base;
    using Models.Common;
    using Validators.Interfaces;

    [SOLRIRO.FenvaRex.Common.SingleInstanceIoCRegistration(false)]
    public class TakeProfitTransactionOptionFactory : TransactionOptionFactory, ITakeProfitTransactionOptionFactory
    {
        private readonly ITakeProfitValidatorFactory _validatorFactory;
        private readonly ITransactionTakeProfitService _transactionTakeProfitService;
        private readonly IAssociatedPositionsCalculator _associatedPositionsCalculator;
        private readonly IOpenPositionsPool _openPositionsPool;

        /// <summary>
        /// Null means no trigger price is held. This is mutable instance state on a single-instance
        /// registration, so a stored value persists between calls.
        /// </summary>
        private decimal? _triggerPriceValue;

        /// <summary>
        /// These are fixed overrides of the base's abstract titles. The base only requires that
        /// they exist, not how they are worded.
        /// </summary>
        protected override string NfaOnTradeTitle { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        protected override string DefaultTitle { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        #region -- SetInitialValues Method

        /// <summary>
        /// The overloads are picked by the static type of the second argument. A literal null
        /// matches both interfaces and will not compile, so cast it when needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInitialValues(Core.Options.Interfaces.ITakeProfitSelectableTransactionOption option, ITransactionResultBase transactionResultBase)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInitialValues(Core.Options.Interfaces.ITakeProfitSelectableTransactionOption option, ISmartSignalPO signal)
        {
        }

        #endregion
    }
}
