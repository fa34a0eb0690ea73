using System.Threading;
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Endpoints.Margin.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.Margin
{
    /// <summary>
    /// Margin figures of the client account of the current session.
    /// </summary>
    public interface IMarginEndpoint
    {
        [Get("/tradingapi/margin/clientaccountmargin")]
        Task<ApiMargins> GetClientAccountMargin(CancellationToken ct = default(CancellationToken));
    }
}
