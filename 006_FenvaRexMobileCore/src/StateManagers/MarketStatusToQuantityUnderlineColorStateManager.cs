using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.StateManagers.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers
{
    /// <summary>
    /// Adds no mapping of its own; all colour behaviour comes from the base class.
    /// </summary>
    public class MarketStatusToQuantityUnderlineColorStateManager : ColorStateManagerBase<MarketStatusSummary>
    {
        public MarketStatusToQuantityUnderlineColorStateManager(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }
    }
}
