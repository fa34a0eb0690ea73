/*
 * Bundles the config and dialog services that ExecutableDevOption's environment command uses. The
 * dialog service shows the choice of environments, and the config service takes the one picked.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Mobile.Core.Models.Dev
{
    /// <summary>
    /// The services the "Change Environment" developer option works with.
    /// </summary>
    public class ChangeEnvironmentDevOptionParams
    {
        public ChangeEnvironmentDevOptionParams(IConfigService configService, IConfigStorage configStorage, IDialogService dialogService)
        {
            ConfigService = configService;
            DialogService = dialogService;
        }

        public IConfigService ConfigService { get; }

        public IDialogService DialogService { get; }
    }
}
