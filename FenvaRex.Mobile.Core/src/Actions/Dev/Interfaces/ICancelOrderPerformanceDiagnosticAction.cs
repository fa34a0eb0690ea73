using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// Cancels the order the place-order step made.
    /// </summary>
    public interface ICancelOrderPerformanceDiagnosticAction : IPerformanceDiagnosticAction<ITradeOrder, bool>
    {
    }
}
