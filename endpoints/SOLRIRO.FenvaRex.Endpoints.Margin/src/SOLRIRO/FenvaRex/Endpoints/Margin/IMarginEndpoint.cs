using System.Threading;
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Endpoints.Margin.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.Margin
{
    /// <summary>
    /// Margin figures of the client account asked for (the session's own or a linked one).
    /// </summary>
    public interface IMarginEndpoint
    {
        [Get("/tradingapi/margin/clientaccountmargin")]
        Task<ApiMargins> GetClientAccountMargin(int clientAccountId, CancellationToken ct = default(CancellationToken));
    }
}
