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
    }
}
