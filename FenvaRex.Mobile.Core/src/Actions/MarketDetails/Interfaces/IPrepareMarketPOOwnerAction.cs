using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.MarketDetails.Interfaces
{
    /// <summary>
    /// What callers of PrepareMarketPOOwnerAction use of it.
    /// </summary>
    public interface IPrepareMarketPOOwnerAction : IGuardedDataContextAction<IMarketPOOwner, IMarket>
    {
    }
}
