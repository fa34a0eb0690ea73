using MapsterMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Settings
{
    /// <summary>
    /// Builds the linked accounts shown in settings. The user repository supplies the data and
    /// Mapster maps it to presentation objects.
    /// </summary>
    public class PrepareLinkedAccountsAction : GuardedResultAction<IEnumerable<ILinkedAccountPO>>, IPrepareLinkedAccountsAction
    {
        private readonly IUserRepository _userRepository;
        private readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareLinkedAccountsAction(IUserRepository userRepository, IMapper mapper) => (_userRepository, _mapper) = (userRepository, mapper);

        /// <summary>
        /// The user's own client account first, then the client accounts linked to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Task<IEnumerable<ILinkedAccountPO>> Execute(CancellationToken cancellationToken = default)
        {
            var accountInformation = _userRepository.GetUser().AccountInformation;
            var accounts = new[] { accountInformation }.Concat(accountInformation.LinkedClientAccounts ?? Enumerable.Empty<FenvaRex.Domain.Models.Interfaces.IUserAccountInformation>());
            return Task.FromResult<IEnumerable<ILinkedAccountPO>>(accounts.Select(account => _mapper.Map<LinkedAccountPO>(account)).ToList());
        }

        /// <summary>
        /// On failure the action yields an empty sequence instead of an error, so the settings
        /// screen shows no linked accounts rather than failing.
        /// </summary>
        protected override Func<Task<IEnumerable<ILinkedAccountPO>>> OnException
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => () => Task.FromResult(Enumerable.Empty<ILinkedAccountPO>());
        }
    }
}
