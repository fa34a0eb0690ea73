/*
 * Produces one version check result that every caller shares. StartVersionValidation stores the
 * running check as a task. GetValidationAnswer awaits that task, starting a new one only when none
 * exists or the finished one reported CheckFailed. A good answer is therefore computed once and
 * reused.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Models.Application;
using FenvaRex.Mobile.Core.Models.Application.Interfaces;
using FenvaRex.Mobile.Core.Services.Application.Interfaces;
using NLog;
using SOLRIRO.FenvaRex.Endpoints.ClientApplication;

namespace FenvaRex.Mobile.Core.Services.Application
{
    /// <summary>
    /// Asks the server for the versions of this app (by its app key) and compares the running
    /// version with them: below the minimum required is a hard upgrade, below the latest a soft
    /// one. A check that failed is made again when its answer is next asked for.
    /// </summary>
    public class ApplicationVersionValidatorService : IApplicationVersionValidatorService
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly IClientApplicationService _clientApplicationService;
        private readonly IApplicationInfoProvider _applicationInfoProvider;
        /// <summary>
        /// The single check in flight or finished. Every caller awaits this same task until it is
        /// replaced.
        /// </summary>
        private Task<IVersionValidationResult> _validation;

        public ApplicationVersionValidatorService(IClientApplicationService clientApplicationService, IApplicationInfoProvider applicationInfoProvider)
        {
            _clientApplicationService = clientApplicationService;
            _applicationInfoProvider = applicationInfoProvider;
        }

        public void StartVersionValidation(CancellationToken cancellationToken = default) =>
            _validation = Validate(cancellationToken);

        public async Task<IVersionValidationResult> GetValidationAnswer(CancellationToken cancellationToken = default)
        {
            // A check that is still running is awaited, not restarted. Result is read only after
            // IsCompleted is true, so reading it does not block.
            if (_validation == null || _validation.IsCompleted && _validation.Result.State == VersionState.CheckFailed)
                StartVersionValidation(cancellationToken);
            // WaitAsync lets the token end this caller's wait without cancelling the shared check.
            return await _validation.WaitAsync(cancellationToken);
        }

        private async Task<IVersionValidationResult> Validate(CancellationToken cancellationToken)
        {
            try
            {
                var versions = await _clientApplicationService.GetVersionInformation(_applicationInfoProvider.AppKey, cancellationToken);
                // Version.Parse throws on a malformed string, which the catch turns into
                // CheckFailed. A version with fewer parts counts as lower, so 2.3 is below 2.3.0.
                var current = Version.Parse(_applicationInfoProvider.VersionString);
                // For example, running 2.3.0 with a minimum of 2.4.0 is a hard upgrade. With a
                // minimum of 2.0.0 and a latest of 2.5.0 it is a soft upgrade, and 2.5.0 or above
                // is valid.
                var state = current < Version.Parse(versions.MinimumRequiredVersion) ? VersionState.HardUpgradeRequired
                    : current < Version.Parse(versions.LatestVersion) ? VersionState.SoftUpgradeAvailable
                    : VersionState.Valid;
                return new VersionValidationResult(state, versions.UpgradeUrl);
            }
            catch (Exception exception)
            {
                // Every failure, cancellation included, becomes a CheckFailed result, so the task
                // never faults and the next request retries.
                Logger.Warn($"The application version could not be checked: {exception.Message}");
                return new VersionValidationResult(VersionState.CheckFailed, null);
            }
        }
    }
}
