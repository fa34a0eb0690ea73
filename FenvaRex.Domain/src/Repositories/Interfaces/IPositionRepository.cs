using FenvaRex.Domain.Models.Interfaces;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    /// <summary>
    /// Closes an open position.
    /// </summary>
    public interface IPositionRepository
    {
        Task<ITradeOrder> ClosePosition(IClosePositionRequest closePositionRequest);

        /// <summary>
        /// The open positions of the ids, as the server has them now (an id it has no position for is left out).
        /// </summary>
        Task<System.Collections.Generic.List<IPosition>> GetPositionList(System.Collections.Generic.List<long> positionIds);
    }
}
