using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Navigation;
using SOLRIRO.Shared.Abstractions.Constants;
using SOLRIRO.Shared.Abstractions.Extensions;

namespace FenvaRex.Mobile.Core.Commands.Login.Interfaces
{
    /// <summary>
    /// Builds the command of ForgottenUsernameTapCommand.
    /// </summary>
    public interface IForgottenUsernameTapCommand : IAsyncGuardedCommandBuilder
    {
    }
}
