using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Positions
{
    /// <summary>
    /// The close of a position at a quoted price: the deal tolerance offered is taken again each time the screen resumes.
    /// </summary>
    public class ClosePAMPositionCommand : IClosePAMPositionCommand
    {
        /// <summary>
        /// How many times the offered tolerance was taken again.
        /// </summary>
        public int OfferDealToleranceUpdates { get; private set; }

        public void UpdateOfferDealTolerance() => OfferDealToleranceUpdates++;
    }
}
