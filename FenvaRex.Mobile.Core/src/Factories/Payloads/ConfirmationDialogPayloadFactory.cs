/*
 * Creates confirmation dialog payloads; its only state is the localization provider injected at
 * construction, held readonly for the factory's lifetime.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Factories.Payloads.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Payloads
{
    public partial class ConfirmationDialogPayloadFactory : IConfirmationDialogPayloadFactory
    {
        private readonly ILocalizationProvider _localizationProvider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfirmationDialogPayloadFactory(
            ILocalizationProvider localizationProvider)
        {
            // Stored as given, with no null check.
            _localizationProvider = localizationProvider;
        }
    }
}
