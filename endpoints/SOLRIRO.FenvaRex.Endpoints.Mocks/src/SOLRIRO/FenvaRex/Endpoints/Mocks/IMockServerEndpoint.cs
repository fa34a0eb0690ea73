using System.Threading;
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Mocks.Common.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.Mocks
{
    /// <summary>
    /// The mock server the app can be switched to for development and UI tests.
    /// </summary>
    public interface IMockServerEndpoint
    {
        /// <summary>
        /// The address at which the mock server of the given type serves.
        /// </summary>
        [Get("/mock/server/{serverType}")]
        Task<string> GetMockServerEndpoint(MockServerType serverType, CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Has the mock streaming server stream the acceptance of the order.
        /// </summary>
        [Post("/mock/ls/orderaccepted/{orderId}")]
        Task BroadcastOrderAccepted(int orderId, CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// The next scripted action for the given streamed table, or an empty reply if none.
        /// </summary>
        [Get("/mock/ls/actions/{adapter}")]
        Task<string> GetLsActions(DraleliaAdapter adapter, CancellationToken ct = default(CancellationToken));
    }
}
