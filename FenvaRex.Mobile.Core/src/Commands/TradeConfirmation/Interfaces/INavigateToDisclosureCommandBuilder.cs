using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;

namespace FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces
{
    /// <summary>
    /// Builds the command of NavigateToDisclosureCommandBuilder.
    /// </summary>
    public interface INavigateToDisclosureCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ICryptoOrderConfirmationViewModel>
    {
    }
}
