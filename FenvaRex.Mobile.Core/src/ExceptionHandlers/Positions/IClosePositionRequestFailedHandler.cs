using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using Refit;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Positions
{
    /// <summary>
    /// The handler of a close request the server refused, in the context of the position closed.
    /// </summary>
    public interface IClosePositionRequestFailedHandler : IContextExceptionHandler<ApiException, IPositionPO>
    {
    }
}
