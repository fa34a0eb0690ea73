/*
 * Fetches the messages from the messages endpoint and builds one domain message per returned item,
 * keeping the endpoint's order and copying each field as it is.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Repositories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Messages;

namespace FenvaRex.Domain.Adapter.Repositories
{
    /// <summary>
    /// The anti-money-laundering messages due to the signed-in client, as the server sends them.
    /// </summary>
    public class AmlMessagesRepository : IAmlMessagesRepository
    {
        private readonly IMessagesEndpoint _messagesEndpoint;

        public AmlMessagesRepository(IMessagesEndpoint messagesEndpoint)
        {
            _messagesEndpoint = messagesEndpoint;
        }

        /// <summary>
        /// Only the endpoint call is cancellable; the mapping runs after the await without
        /// returning to the caller's context.
        /// </summary>
        public async Task<IList<IAmlMessage>> GetAmlMessages(CancellationToken ct = default) =>
            (await _messagesEndpoint.GetAmlMessages(ct).ConfigureAwait(false))
                .Select(m => (IAmlMessage)new AmlMessage(m.Id, m.Text, m.Name, m.Link, m.Order, m.MobileLink)).ToList();
    }
}
