using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects
{
    /// <summary>
    /// Defines generalized <see cref="MarketStatusSummary"/> encapsulation.
    /// </summary>
    public interface IMarketStatusHolder
    {
        /// <summary>
        /// Gets encapsulated <see cref="MarketStatusSummary"/> value.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        MarketStatusSummary MarketStatusSummary { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
