using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.PresentationObjects.Accounts.Interfaces;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.Commands.Options.Interfaces;
using FenvaRex.Mobile.Core.Enums.Tunnels;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Services.Options.Interfaces;
using FenvaRex.Mobile.Core.Tunnels;

namespace FenvaRex.Mobile.Core.Factories.Options
{
    /// <summary>
    /// Registered with false passed to the attribute, like the other option factories.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class KnockoutTransactionOptionFactory : IKnockoutTransactionOptionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInitialValues(
            IKnockoutTransactionOption option,
            IMarket market,
            Direction direction,
            decimal? quantity,
            decimal? triggerLevelCalculationValue,
            int? orderId = null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KnockoutTransactionOptionFactory()
        { }
    }
}
