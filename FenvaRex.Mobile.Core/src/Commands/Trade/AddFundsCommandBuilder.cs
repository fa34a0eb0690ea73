/*
 * Gets an add-funds URL from an injected action and opens it through the secure browser service,
 * as the command's action over a transaction view model. ExecuteCommandAction awaits the URL
 * before navigating, so a failed or cancelled URL request ends the run with no navigation.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    public class AddFundsCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<ITransactionViewModelBase>,
            IAddFundsCommandBuilder
    {
        #region Fields

        /// <summary>
        /// Produces the URL; its ExecuteAsync receives the command's cancellation token unchanged.
        /// </summary>
        private readonly ICreateAddFundsUrlAction _createAddFundsUrlAction;
        /// <summary>
        /// Used only to open the URL once the action has returned it.
        /// </summary>
        private readonly ISecureBrowserService _secureBrowserService;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddFundsCommandBuilder(ICreateAddFundsUrlAction createAddFundsUrlAction, ISecureBrowserService secureBrowserService)
        {
            _secureBrowserService = secureBrowserService;

            _createAddFundsUrlAction = createAddFundsUrlAction;
        }

        #endregion

        #region IAddFundsCommandBuilder implementation

        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            string url = await _createAddFundsUrlAction.ExecuteAsync(cancellationToken);
            
            // Opens the URL exactly as the action returned it; the second argument is passed as
            // null.
            _secureBrowserService.NavigateTo(url, null);
        }

        #endregion
    }
}
