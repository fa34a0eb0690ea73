using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// What callers of PlaceOrderPerformanceDiagnosticAction use of it.
    /// </summary>
    public interface IPlaceOrderPerformanceDiagnosticAction : IPerformanceDiagnosticAction<IMarket, ITradeOrder>
    {
    }
}
