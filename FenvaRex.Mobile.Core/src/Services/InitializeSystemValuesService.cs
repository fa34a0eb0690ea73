using System;
using FenvaRex.Shared.Logger.Extensions;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Mobile.Core.Exceptions;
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
        /// The cancellation token ends the waiting between attempts.
        /// </summary>
        public async Task ExecuteInLoopWithTryAgain(CancellationToken cancellationToken)
        {
            await ExecuteUntilSucceeded(async () => 
                {
                    try
                    {
                        // The repository's result reports success; a network failure also returns
                        // false so the loop retries, and other exceptions propagate.
                        return await _systemValuesRepository.LoadSystemValues(cancellationToken);
                    }
                    catch (NetworkConnectionException e)
                    {
                        return false;    
                    }
                }, cancellationToken
            );
        }

        private static readonly TimeSpan DelayBetweenAttempts = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Runs the operation until it reports success, waiting between attempts; the token ends
        /// the loop (the try-again service has no operation-reports-success form).
        /// </summary>
        private static async Task ExecuteUntilSucceeded(Func<Task<bool>> operation, CancellationToken cancellationToken)
        {
            while (!await operation().ConfigureAwait(false))
            {
                await Task.Delay(DelayBetweenAttempts, cancellationToken).ConfigureAwait(false);
            }
        }
        #endregion

    }
}
