using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// What callers of PlaceTradePerformanceDiagnosticAction use of it.
    /// </summary>
    public interface IPlaceTradePerformanceDiagnosticAction : IPerformanceDiagnosticAction<IMarket, bool>
    {
    }
}
