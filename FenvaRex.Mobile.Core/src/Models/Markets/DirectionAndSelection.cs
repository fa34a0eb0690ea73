using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Models.Markets
{
    /// <summary>
    /// The direction chosen and how the selector lets it be chosen.
    /// </summary>
    public class DirectionAndSelection
    {
        public Direction Direction { get; set; }

        public SelectionMode SelectionMode { get; set; }
    }
}
