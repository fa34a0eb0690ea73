namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    /// <summary>
    /// Parameters for the position details screen.
    /// </summary>
    public interface IPositionDetailsParam : IPositionDetailsParamBase
    {
    }
}
