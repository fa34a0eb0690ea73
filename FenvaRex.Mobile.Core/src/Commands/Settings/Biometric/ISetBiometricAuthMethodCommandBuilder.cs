using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Settings.Biometric
{
    /// <summary>
    /// Builds the command of SetBiometricAuthMethodCommandBuilder.
    /// </summary>
    public interface ISetBiometricAuthMethodCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IMenuSwitchItemPO>
    {
    }
}
