namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    /// <summary>
    /// Parameters for the cash equity position details screen.
    /// </summary>
    public interface ICashEquityPositionDetailsParams : IPositionDetailsParamBase
    {
    }
}
