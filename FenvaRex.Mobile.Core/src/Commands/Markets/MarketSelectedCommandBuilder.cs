/*
 * Turns a tapped market entry into navigation to that market's details. The Market of the
 * presentation object is wrapped in a NavigateToMarketDetailsParam and passed, with the
 * cancellation token, to the navigate action's guarded run. The command is marked as a long
 * operation.
 */
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Markets.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
namespace FenvaRex.Mobile.Core.Commands.Markets
{
    /// <summary>
    /// The command parameter must not be null, because its Market is read without a check.
    /// </summary>
    public class MarketSelectedCommandBuilder : AsyncGuardedCommandBuilder<IMarketPO>, IMarketSelectedCommandBuilder
    {
        private readonly INavigateToMarketDetailsAction _navigateToMarketDetailsAction;

        public MarketSelectedCommandBuilder(INavigateToMarketDetailsAction navigateToMarketDetailsAction)
        {
            _navigateToMarketDetailsAction = navigateToMarketDetailsAction;
        }

        protected override bool ShouldNotifyAboutLongOperation => true;

        /// <summary>
        /// Opens the details of the selected market.
        /// </summary>
        protected override Task ExecuteCommandAction(IMarketPO parameter, CancellationToken cancellationToken = default) =>
            _navigateToMarketDetailsAction.ExecuteGuarded(new NavigateToMarketDetailsParam(parameter.Market), cancellationToken);
    }
}
