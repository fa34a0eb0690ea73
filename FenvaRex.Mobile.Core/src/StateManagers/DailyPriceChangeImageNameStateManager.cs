using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.StateManagers.Base;

namespace FenvaRex.Mobile.Core.StateManagers
{
    /// <summary>
    /// Picks an image name from a decimal daily price change: the pricing arrow down for a fall,
    /// up otherwise.
    /// </summary>
    public class DailyPriceChangeImageNameStateManager : ImageNameStateManagerBase<decimal>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DailyPriceChangeImageNameStateManager()
        {
        }

        public override string GetValue(decimal state, object parameter) =>
            state < 0 ? ImageResourcesConstants.PricingArrowDown : ImageResourcesConstants.PricingArrowUp;
    }
}
