using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;

namespace FenvaRex.Mobile.Core.Actions.Login.Interfaces
{
    /// <summary>
    /// Enables the developer options for the keyword log-in; tells whether it did.
    /// </summary>
    public interface ITryEnableDevOptionsAction : IGuardedResultAction<LogInActionParameters, bool>
    {
    }
}
