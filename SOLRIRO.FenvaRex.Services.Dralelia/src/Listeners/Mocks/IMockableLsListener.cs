/*
 * Declares a contract for setting up a listener against a mock server endpoint for one client
 * account.
 */
using SOLRIRO.FenvaRex.Endpoints.Mocks;
using SOLRIRO.FenvaRex.Mocks.Common;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Mocks
{
    public interface IMockableLsListener
    {
        void SetupMockedListener(IMockServerEndpoint mockServerEndpoint, int clientAccountId, bool isSimulationsMockingEnabled);
    }
}
