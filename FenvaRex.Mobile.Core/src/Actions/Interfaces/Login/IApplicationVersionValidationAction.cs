using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Models.Application.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Interfaces.Login
{
    /// <summary>
    /// Asks the user to upgrade when the version validation says so.
    /// </summary>
    public interface IApplicationVersionValidationAction : IGuardedAction<IVersionValidationResult>
    {
    }
}
