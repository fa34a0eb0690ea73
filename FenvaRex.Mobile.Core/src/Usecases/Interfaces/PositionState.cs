namespace FenvaRex.Mobile.Core.Usecases.Interfaces
{
    /// <summary>
    /// Where a position is in its closing.
    /// </summary>
    public enum PositionState
    {
    }
}
