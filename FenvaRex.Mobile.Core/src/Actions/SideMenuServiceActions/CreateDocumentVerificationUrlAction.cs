/*
 * Produces the document-verification address. It reads a format string stored under a fixed
 * interesting-items key and fills it with the current session id, the current trading account code
 * and the username. SessionLink is static and takes its sources as arguments, so it needs no
 * instance of the action.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Navigation;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Actions.SideMenuServiceActions
{
    public class CreateDocumentVerificationUrlAction : GuardedResultAction<string>, ICreateDocumentVerificationUrlAction
    {
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IUserRepository _userRepository;
        private readonly ICredentialsHolderReadOnly _credentialsHolder;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CreateDocumentVerificationUrlAction(IInterestingItemsRepository interestingItemsRepository, IUserRepository userRepository, ICredentialsHolderReadOnly credentialsHolder) =>
            (_interestingItemsRepository, _userRepository, _credentialsHolder) = (interestingItemsRepository, userRepository, credentialsHolder);

        /// <summary>
        /// The interesting item's link is a session link (see SessionLink).
        /// </summary>
        protected override Task<string> Execute(CancellationToken cancellationToken = default) =>
            Task.FromResult(SessionLink(_interestingItemsRepository.GetItem(InterestingItems.MobileMyAccountDocumentVerification), _credentialsHolder, _userRepository));

        /// <summary>
        /// Fills a session link's format string: {0} the session id, {1} the current trading account
        /// code, {2} the username.
        /// </summary>
        internal static string SessionLink(string format, ICredentialsHolderReadOnly credentialsHolder, IUserRepository userRepository) =>
            string.Format(format ?? string.Empty, credentialsHolder.CurrentSessionId, userRepository.CurrentTradingAccountCode, userRepository.GetUser().Username);
    }
}
