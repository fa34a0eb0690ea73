using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Dev.Interfaces
{
    /// <summary>
    /// Builds the command of RunPerformanceDiagnosticCommandBuilder.
    /// </summary>
    public interface IRunPerformanceDiagnosticCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IPerformanceDiagnosticViewModel>
    {
    }
}
