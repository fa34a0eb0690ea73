using FenvaRex.Mobile.Core.ExceptionHandlers.Base;

namespace FenvaRex.Mobile.Core.Handlers.Exceptions.Interfaces
{
    /// <summary>
    /// A handler that takes the failures of any action, after the handlers for particular actions.
    /// </summary>
    public interface IGlobalExceptionHandler : IExceptionHandler
    {
    }
}
