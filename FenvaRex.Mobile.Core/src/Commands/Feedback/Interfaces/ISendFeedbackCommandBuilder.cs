using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Feedback.Interfaces
{
    /// <summary>
    /// Builds the command of SendFeedbackCommandBuilder.
    /// </summary>
    public interface ISendFeedbackCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IFeedbackViewModel>
    {
    }
}
