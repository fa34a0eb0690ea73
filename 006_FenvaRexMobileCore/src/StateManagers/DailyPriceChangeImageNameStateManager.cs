using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.StateManagers.Base;

namespace FenvaRex.Mobile.Core.StateManagers
{
    /// <summary>
    /// Picks an image name from a decimal daily price change.
    /// </summary>
    public class DailyPriceChangeImageNameStateManager : ImageNameStateManagerBase<decimal>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DailyPriceChangeImageNameStateManager()
        {
        }
    }
}
