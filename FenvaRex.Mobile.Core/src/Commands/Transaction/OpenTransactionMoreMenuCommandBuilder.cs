/*
 * Command with no parameter that shows the data context's AwesomeMoreMenu as an action sheet and
 * runs whichever option comes back. It awaits the dialog service, then calls SelectAction with a
 * null argument on the returned option. If no option is returned, it does nothing.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Transaction
{
    public class OpenTransactionMoreMenuCommandBuilder : AsyncGuardedDataContextCommandBuilder<ITradeTicketViewModelBase>,
                                                         IOpenTransactionMoreMenuCommandBuilder
    {
        private readonly IDialogService _dialogService;
        
        
        public OpenTransactionMoreMenuCommandBuilder(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }


        /// <summary>
        /// Turns off the base class's long-operation notification for this command.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;


        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            var option = await _dialogService.ShowActionSheet(DataContext.AwesomeMoreMenu);

            // A null result means nothing is run, so only a returned entry gets its SelectAction
            // call.
            if (option != null)
            {
                option.SelectAction(null);
            }
        }
    }
}
