using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia.Settings;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
    /// <summary>
    /// The diagnostic's own streaming client: a client wrapper set up for the price server with the
    /// signed-in user's session, as the app's streaming clients are.
    /// </summary>
    public class LSClientWrapper : SOLRIRO.FenvaRex.Services.Dralelia.LSClientWrapper
    {
        private const string G2AdapterSet = "STREAMINGALL";

        public LSClientWrapper(IConfigService configService, ICredentialsHolder credentialsHolder)
        {
            InitializeConnectionSettings(new StreamingSettings(
                configService[ConfigKeys.Urls.Dralelia],
                credentialsHolder.CurrentUsername,
                credentialsHolder.CurrentSessionId,
                G2AdapterSet));
        }
    }
}
