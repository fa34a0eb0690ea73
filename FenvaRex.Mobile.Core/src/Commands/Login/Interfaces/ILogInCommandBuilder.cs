using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Commands.Login.Interfaces
{
    /// <summary>
    /// Builds the command of LogInCommandBuilder.
    /// </summary>
    public interface ILogInCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ILoginViewModel>
    {
    }
}
