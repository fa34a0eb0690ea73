using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Dashboard.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dashboard;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.Dashboard
{
    /// <summary>
    /// Builds the command of InitializeAddFundsButtonOnTransactionCommandBuilder.
    /// </summary>
    public interface IInitializeAddFundsButtonOnTransactionCommandBuilder : IInitializeAddFundsButtonCommandBuilder<ITradeTicketViewModelBase>
    {
    }
}
