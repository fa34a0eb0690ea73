using FenvaRex.Shared.Logger.Extensions;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using NLog;
namespace FenvaRex.Mobile.Core.Services
{
    public class InitializeSystemValuesService : IInitializeSystemValuesService
    {
        #region Instance Variables Declaration

        private readonly ITryAgainService _tryAgainService;
        private readonly ISystemValuesRepository _systemValuesRepository;

        #endregion

        #region Constructor

        public InitializeSystemValuesService(ITryAgainService tryAgainService,
            ISystemValuesRepository systemValuesRepository)
        {

            _tryAgainService = tryAgainService;
            _systemValuesRepository = systemValuesRepository;

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the system values once, retrying through the try-again service on network
        /// failures.
        /// </summary>
        public Task Initialize(CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return ExecuteInLoopWithTryAgain(cancellationToken);
        }

        /// <summary>
        /// The cancellation token is accepted but not passed on.
        /// </summary>
        public async Task ExecuteInLoopWithTryAgain(CancellationToken cancellationToken)
        {
            await _tryAgainService.ExecuteOperationWithTryAgain( async () => 
                {
                    try
                    {
                        // Returning true reports success; a network failure returns false so the
                        // try-again service can retry, and other exceptions propagate.
                        await _systemValuesRepository.Initialize();
                        return true;
                    }
                    catch (NetworkConnectionException e)
                    {
                        return false;    
                    }
                }
            );
        }
        #endregion

    }
}
