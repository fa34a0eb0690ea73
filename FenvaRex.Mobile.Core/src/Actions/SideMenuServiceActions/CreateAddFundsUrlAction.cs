using System.Runtime.CompilerServices;
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Actions.SideMenuServiceActions
{
    /// <summary>
    /// Result action that yields the add-funds (deposit) page URL, like the document-verification
    /// one: from the interesting items, the user repository and read-only credentials.
    /// </summary>
    public class CreateAddFundsUrlAction : GuardedResultAction<string>, ICreateAddFundsUrlAction
    {
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IUserRepository _userRepository;
        private readonly ICredentialsHolderReadOnly _credentialsHolder;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CreateAddFundsUrlAction(IInterestingItemsRepository interestingItemsRepository, IUserRepository userRepository, ICredentialsHolderReadOnly credentialsHolder) =>
            (_interestingItemsRepository, _userRepository, _credentialsHolder) = (interestingItemsRepository, userRepository, credentialsHolder);

        public Task<string> Create() => ExecuteGuarded();

        /// <summary>
        /// The interesting item's fund link is a session link, filled as the document-verification one.
        /// </summary>
        protected override Task<string> Execute(CancellationToken cancellationToken = default) =>
            Task.FromResult(CreateDocumentVerificationUrlAction.SessionLink(_interestingItemsRepository.GetItem(InterestingItems.MobileFundAccountLink), _credentialsHolder, _userRepository));
    }
}
