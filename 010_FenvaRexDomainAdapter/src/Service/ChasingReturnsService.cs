using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Runtime.CompilerServices;
using NLog;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Adapter.Service
{
    /// <summary>
    /// Registered as a single instance, so the same repositories are shared by all callers.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class ChasingReturnsService : IChasingReturnsService
    {
        /// <summary>
        /// A format placeholder for the first argument, used where text is appended.
        /// </summary>
        private const string FirstAppendingIndex = "{0}";

        private readonly IUserRepository _userRepository;
        private readonly ICulturesRepository _culturesRepository;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChasingReturnsService(IUserRepository userRepository, ICulturesRepository culturesRepository,
            IInterestingItemsRepository interestingItemsRepository) {
            _userRepository = userRepository;
            _culturesRepository = culturesRepository;
            _interestingItemsRepository = interestingItemsRepository;
        }
    }
}
