using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.MarketDetails.Interfaces
{
    /// <summary>
    /// What callers of PrepareMarketInformationTabAction use of it.
    /// </summary>
    public interface IPrepareMarketInformationTabAction : IGuardedResultAction<IMarket, string>
    {
    }
}
