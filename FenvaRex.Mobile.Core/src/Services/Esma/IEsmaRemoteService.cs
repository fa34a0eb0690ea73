/*
 * Fetches remote data and saves it, reporting the outcome as an EsmaRemoteFetchResult.
 */
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Esma;

public interface IEsmaRemoteService
{
    Task<EsmaRemoteFetchResult> FetchAndSave(CancellationToken token = default);
}
