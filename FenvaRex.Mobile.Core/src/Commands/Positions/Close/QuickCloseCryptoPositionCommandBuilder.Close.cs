using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close
{
    /// <summary>
    /// The constructor of the quick close of a crypto position row (QuickCloseCryptoPositionCommandBuilder.cs): the base's
    /// dialog and localization for the confirmation, and the action that opens the trade ticket the user finishes the
    /// close on.
    /// </summary>
    public partial class QuickCloseCryptoPositionCommandBuilder
    {
        public QuickCloseCryptoPositionCommandBuilder(IDialogService dialogService, ILocalizationProvider localizationProvider,
            INavigateToTradeTicketAction navigateToTradeTicketAction)
            : base(dialogService, localizationProvider)
        {
            _navigateToTradeTicketAction = navigateToTradeTicketAction;
        }
    }
}
