/*
 * Declares an asynchronous lookup that turns a market id into its presentation object.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces
{
    public interface IMarketPOFactory
    {
        Task<IMarketPO> Create(int marketId);
    }
}
