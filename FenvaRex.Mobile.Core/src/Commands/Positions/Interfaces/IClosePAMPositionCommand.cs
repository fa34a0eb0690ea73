namespace FenvaRex.Mobile.Core.Commands.Positions.Interfaces
{
    /// <summary>
    /// The close of a position at a quoted price, within the deal tolerance the user allows.
    /// </summary>
    public interface IClosePAMPositionCommand
    {
        void UpdateOfferDealTolerance();
    }
}
