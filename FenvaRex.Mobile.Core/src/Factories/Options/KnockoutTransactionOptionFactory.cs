/*
 * Seeds knockout transaction options by handing market, direction, quantity, trigger-level value
 * and an optional order id to the concrete option's own SetInitialValues.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Options.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Options
{
    [SingleInstanceIoCRegistration(false)]
    public partial class KnockoutTransactionOptionFactory : IKnockoutTransactionOptionFactory
    {
        /// <summary>
        /// Because of the cast, any IKnockoutTransactionOption that is not a
        /// KnockoutTransactionOption throws InvalidCastException. orderId defaults to null and goes
        /// third, before quantity, in the option's own argument order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInitialValues(
            IKnockoutTransactionOption option,
            IMarket market,
            Direction direction,
            decimal? quantity,
            decimal? triggerLevelCalculationValue,
            int? orderId = null)
        {
            // The option seeds its trigger level from the market for the side, then takes the one given.
            ((KnockoutTransactionOption)option).SetInitialValues(market, direction, orderId, quantity, triggerLevelCalculationValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KnockoutTransactionOptionFactory()
        { }
    }
}
