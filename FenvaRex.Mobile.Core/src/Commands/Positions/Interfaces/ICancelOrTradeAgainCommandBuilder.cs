using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.NavigationResult.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Positions.Interfaces
{
    /// <summary>
    /// Builds the command of CancelOrTradeAgainCommandBuilder.
    /// </summary>
    public interface ICancelOrTradeAgainCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IPositionDetailsViewModel>
    {
    }
}
