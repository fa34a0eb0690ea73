/*
 * Holds the mock-mode switch and acts as its own mock streaming service. It forwards
 * order-accepted broadcasts and reachability checks to a mock server endpoint that is created
 * lazily. Broadcasts are dropped while MockDataType is None.
 */
using System;
using System.Threading.Tasks;
using NLog;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.Mocks;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using SOLRIRO.Mocks.DataProviders.Responses.Enums;

namespace SOLRIRO.Mocks.AppIntegration.Services
{
    /// <summary>
    /// Off (None) by default; a developer option sets MockDataType to work against the mock server.
    /// Also the mock streaming side: broadcasts go to the mock server in mock mode only.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class MockApiAndLsService : IMockApiAndLsService, IMockDraleliaService, IMockLSPublicService
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Lazy, so the endpoint is created only on the first forwarded broadcast or reachability
        /// check.
        /// </summary>
        private readonly Lazy<IMockServerEndpoint> _mockServerEndpoint;

        public MockApiAndLsService(Lazy<IMockServerEndpoint> mockServerEndpoint)
        {
            _mockServerEndpoint = mockServerEndpoint;
        }

        public MockApiAndLsDataType MockDataType { get; set; }

        public IMockDraleliaService DraleliaService => this;

        public bool IsWorkingInMockMode() => MockDataType != MockApiAndLsDataType.None;

        public IMockLSPublicService GetLSPublicService() => this;

        public void BroadcastOrderAccepted(int orderId)
        {
            if (!IsWorkingInMockMode())
            {
                return;
            }

            // Not awaited: the caller returns at once, and a failed broadcast is only logged as a
            // warning.
            _mockServerEndpoint.Value.BroadcastOrderAccepted(orderId).ContinueWith(
                t => Logger.Warn(t.Exception, "Mock server did not take order {0}", orderId),
                TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Does not check mock mode; any call that completes counts as reachable, and its response
        /// is discarded.
        /// </summary>
        public async Task<bool> CheckReachability()
        {
            try
            {
                await _mockServerEndpoint.Value.GetMockServerEndpoint(MockServerType.IxServer).ConfigureAwait(false);
                return true;
            }
            catch (Exception e)
            {
                Logger.Warn(e, "Mock server is not reachable");
                return false;
            }
        }
    }
}
