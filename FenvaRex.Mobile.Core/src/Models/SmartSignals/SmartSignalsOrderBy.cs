using FenvaRex.Domain.Models.SmartSignals.Enum;

namespace FenvaRex.Mobile.Core.Models.SmartSignals
{
    /// <summary>
    /// How the signals screen orders its batch; the sort action reads the direction from it.
    /// </summary>
    public class SmartSignalsOrderBy
    {
        public OrderByType OrderByType { get; set; } = OrderByType.NewestFirst;
    }
}
