/*
 * Gives NavigateToClosePositionAction its Execute step, which opens the close-position screen.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;

namespace FenvaRex.Mobile.Core.Actions.Positions
{
    public partial class NavigateToClosePositionAction
    {
        /// <summary>
        /// The parameters reach ClosePositionViewModel unchanged, and the caller's token can cancel
        /// the navigation.
        /// </summary>
        protected override Task Execute(IClosePositionsPrepareParams parameter, CancellationToken cancellationToken = default) =>
            _navigationService.Navigate<ClosePositionViewModel, IClosePositionsPrepareParams>(parameter, cancellationToken: cancellationToken);
    }
}
