using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using SOLRIRO.FenvaRex.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Authentication
{
    /// <summary>
    /// Builds the command of RequestTwoFactorCodeCommandBuilder.
    /// </summary>
    public interface IRequestTwoFactorCodeCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ITwoFactorAuthenticationViewModel, Additional2FaMethodPO>
    {
    }
}
