using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using SOLRIRO.FenvaRex.Core.DTO.Response;
using SOLRIRO.FenvaRex.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Core;

namespace FenvaRex.Mobile.Core.Commands.Authentication
{
    /// <summary>
    /// Builds the command of ValidateTwoFactorCodeCommandBuilder.
    /// </summary>
    public interface IValidateTwoFactorCodeCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ITwoFactorAuthenticationViewModel>
    {
    }
}
