/*
 * Declares the version-information GET call, which sends the application key as the AppKey query
 * parameter and can be cancelled by token.
 */
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace SOLRIRO.FenvaRex.Endpoints.ClientApplication
{
    using DTO;

    public interface IClientApplicationService
    {
        [Get("/TradingApi/ClientApplication/VersionInformation")]
        Task<VersionInformationResponseDTO> GetVersionInformation([AliasAs("AppKey"), Query] string appKey, CancellationToken ct = default);
    }
}
