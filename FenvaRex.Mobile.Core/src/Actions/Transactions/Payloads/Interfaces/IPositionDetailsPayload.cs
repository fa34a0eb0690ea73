using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces
{
    /// <summary>
    /// Data needed to populate the position details screen.
    /// </summary>
    public interface IPositionDetailsPayload
    {
        /// <summary>
        /// Gets the position aggregate with all information related to this position.
        /// </summary>
        IPositionsAggregate PositionsAggregate { get; }

        /// <summary>
        /// Gets a value indicating whether or not the position needs to be updated.
        /// </summary>
        bool NeedsUpdating { get; }
    }
}
