/*
 * Holds the navigation action that opens a trade ticket and switches off the long-operation notice
 * for a guarded command bound to the position details screen. The action is passed in through the
 * constructor and kept for the builder's lifetime.
 */
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.NavigationResult.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Positions
{
    /// <summary>
    /// Only the long-operation flag is set; the trade ticket action opens the ticket for "Trade again".
    /// </summary>
    public partial class CancelOrTradeAgainCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IPositionDetailsViewModel>, ICancelOrTradeAgainCommandBuilder
    {
        /// <summary>
        /// Returning false stops the base builder from showing a long-operation notice while this
        /// command runs.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// This is assigned only in the constructor, so every run uses the same action instance.
        /// </summary>
        private readonly INavigateToTradeTicketAction _navigateToTradeTicketAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancelOrTradeAgainCommandBuilder(INavigateToTradeTicketAction navigateToTradeTicketAction)
        {
            // The action is stored as given, with no null check.
            _navigateToTradeTicketAction = navigateToTradeTicketAction;
        }
    }
}
