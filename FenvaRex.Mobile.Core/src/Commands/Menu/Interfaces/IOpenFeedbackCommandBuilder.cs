using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Commands.Menu.Interfaces
{
    /// <summary>
    /// Builds the command of OpenFeedbackCommandBuilder.
    /// </summary>
    public interface IOpenFeedbackCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
