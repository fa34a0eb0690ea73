using FenvaRex.Mobile.Core.Enums.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using IPosition = FenvaRex.Domain.Models.Interfaces.IPosition;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces
{
    /// <summary>
    /// One open position row, wrapping the domain position.
    /// </summary>
    public interface IPositionPO : ITransactionPO, IPositionPOBase
    {
        IPosition Position { get; }

        bool IsSinglePosition { get; set; }

        bool IsExpanded { get; set; }

        /// <summary>
        /// Where the row's order information came from.
        /// </summary>
        OrderInfoOrigin OrderInfoOrigin => default;
    }
}
