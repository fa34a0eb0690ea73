/*
 * Creates a new ToleranceSelectableTransactionOption on each call; the factory takes no
 * dependencies and holds no state.
 */
namespace FenvaRex.Mobile.Core.Factories.Options
{
    using Common;
    using Core.Options;
    using Core.Options.Interfaces;
    using Interfaces;
    using System.Runtime.CompilerServices;

    [SOLRIRO.FenvaRex.Common.SingleInstanceIoCRegistration(false)]
    public class ToleranceTransactionOptionFactory : IToleranceTransactionOptionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ToleranceTransactionOptionFactory()
            { }

        /// <summary>
        /// No arguments are passed, so every option starts from its own defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IToleranceSelectableTransactionOption Create() => new ToleranceSelectableTransactionOption();
    }
}
