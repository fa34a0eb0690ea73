/*
 * Creates hedging selectable options: Create copies the given flag into Selected on a new
 * HedgingSelectableTransactionOption, so every call yields a separate object.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Options.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Options
{
    [SingleInstanceIoCRegistration(false)]
    public class HedgingTransactionOptionFactory : IHedgingTransactionOptionFactory
    {
        /// <summary>
        /// Has no fields, so one instance can serve every caller without shared state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HedgingTransactionOptionFactory()
        { }

        /// <summary>
        /// A hedging option whose selection given is also its baseline.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHedgingSelectableTransactionOption Create(bool isSelected) => new HedgingSelectableTransactionOption { Selected = isSelected };
    }
}
