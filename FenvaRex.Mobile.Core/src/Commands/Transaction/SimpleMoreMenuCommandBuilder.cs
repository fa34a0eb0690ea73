/*
 * Same flow as OpenTransactionMoreMenuCommandBuilder, but the data context is an
 * IAdvancedTicketStateHolder. The command awaits an action sheet built from its AwesomeMoreMenu.
 * If an option comes back, it calls that option's SelectAction with null. The localization
 * provider is kept in a field, and ShouldNotifyAboutLongOperation returns false.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Transaction
{
    public class SimpleMoreMenuCommandBuilder : AsyncGuardedDataContextCommandBuilder<IAdvancedTicketStateHolder>,
                                                ISimpleMoreMenuCommandBuilder
    {
        private readonly IDialogService _dialogService;
        private readonly ILocalizationProvider _localizationProvider;


        #region Constructor


        public SimpleMoreMenuCommandBuilder(IDialogService dialogService, ILocalizationProvider localizationProvider)
        {
            _dialogService = dialogService;
            _localizationProvider = localizationProvider;
        }


        #endregion


        protected override bool ShouldNotifyAboutLongOperation => false;


        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            var option = await _dialogService.ShowActionSheet(DataContext.AwesomeMoreMenu);
            
            // The null-conditional call skips SelectAction when the sheet returns no option, which
            // matches the explicit null check in the other more-menu builder.
            option?.SelectAction(null);
        }
    }
}
