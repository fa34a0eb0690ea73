/*
 * Specializes the add-funds button initializer for trade ticket view models, keeping the built
 * button in the view model's AddButtonPO property.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dashboard;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.Dashboard
{
    public class InitializeAddFundsButtonOnTransactionCommandBuilder : InitializeAddFundsButtonCommandBuilder<ITradeTicketViewModelBase>, IInitializeAddFundsButtonOnTransactionCommandBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InitializeAddFundsButtonOnTransactionCommandBuilder(
            IMvxNavigationService navigationService,
            ILocalizationProvider localizationProvider,
            ICreateAddFundsUrlAction createAddFundsUrlAction,
            IAnalyticsService analyticsService)
            : base(navigationService, localizationProvider, createAddFundsUrlAction, analyticsService)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AddButtonPoToViewModel(AddFundsButtonPO button)
        {
            // DataContext must already be attached; the property holds a single button, so each
            // usable URL replaces the previous button.
            DataContext.AddButtonPO = button;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void EnsureNoLeftoverButtonLeft()
        {
            // Setting null removes a button left by an earlier run when the latest URL lookup came
            // back blank.
            DataContext.AddButtonPO = null;
        }
    }
}
