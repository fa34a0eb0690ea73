using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces
{
    /// <summary>
    /// Builds the command of NavigateToApplyForAccountCommandBuilder.
    /// </summary>
    public interface INavigateToApplyForAccountCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
