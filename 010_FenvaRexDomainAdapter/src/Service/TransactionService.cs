using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using JetBrains.Annotations;
using NLog;
using SOLRIRO.FenvaRex.Common;
using Command = FenvaRex.Domain.Enums.Command;

namespace FenvaRex.Domain.Adapter.Service
{
    /// <summary>
    /// Marked as used implicitly along with its members, so JetBrains code analysis does not report
    /// the constructor or members as unused when they have no direct call sites.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    [SingleInstanceIoCRegistration(false)]
    public class TransactionService : ITransactionService
    {
        /// <summary>
        /// Readonly, so both of these dependencies can be set only in the constructor.
        /// </summary>
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IKnockoutPriceCalculator _knockoutPriceCalculator;
        static private Logger AnotarLogger;

        public TransactionService(
            IFormattedDecimalFactory formattedDecimalFactory,
            IKnockoutPriceCalculator knockoutPriceCalculator)
        {

        }
    }
}
