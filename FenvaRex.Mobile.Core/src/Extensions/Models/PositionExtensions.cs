using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions.Models
{

    public static class PositionExtensions
    {
        /// <summary>
        /// The order ids of the positions, in their order.
        /// </summary>
        public static IList<long> GetIds(this IEnumerable<IPosition> positions) =>
            positions.Select(position => position.OrderId).ToList();
    }
}
