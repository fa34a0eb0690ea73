namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Open positions or working orders, as the portfolio segments show them.
    /// </summary>
    public enum PositionStatus
    {
        Open,
        Working
    }
}
