/*
 * Builds the regulatory disclaimer text for the brand's internal region in the current UI
 * language, and returns null when no region is available.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Regulations
{
    public class CreateRegulatoryMessageAction : GuardedResultAction<string>, ICreateRegulatoryMessageAction
    {
        private readonly IBrandInfoProvider _brandInfoProvider;
        private readonly IRegionalDisclaimerProvider _regionalDisclaimerProvider;
        private readonly ICurrentUiCultureWrapper _currentUiCultureWrapper;

        protected override bool ShouldRunOnBackgroundThread => false;

        public CreateRegulatoryMessageAction(
            IBrandInfoProvider brandInfoProvider,
            IRegionalDisclaimerProvider regionalDisclaimerProvider,
            ICurrentUiCultureWrapper currentUiCultureWrapper)
        {
            _brandInfoProvider = brandInfoProvider;
            _regionalDisclaimerProvider = regionalDisclaimerProvider;
            _currentUiCultureWrapper = currentUiCultureWrapper;
        }

        protected override Task<string> Execute(CancellationToken cancellationToken = default)
        {
            var region = _brandInfoProvider.GetInternalRegion();
            // The two-letter ISO name, such as "en" or "de", is passed together with the region to
            // the disclaimer provider.
            var language = _currentUiCultureWrapper.TwoLetterISOLanguageName;

            // A null or empty region short-circuits to a completed task holding a null string, so
            // callers must accept null. The disclaimer provider is not consulted in that case.
            if (string.IsNullOrEmpty(region))
            {
                return Task.FromResult<string>(default);
            }

            var content = _regionalDisclaimerProvider.GetRegionalDisclaimer(region, language);

            // Both paths complete synchronously through Task.FromResult; nothing is awaited.
            return Task.FromResult(content);
        }
    }
}
