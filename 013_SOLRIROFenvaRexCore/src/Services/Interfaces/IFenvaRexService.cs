using System.Threading;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Core.DTO.Response;

namespace SOLRIRO.FenvaRex.Core.Services.Interfaces
{
    public interface IFenvaRexService
    {
        Task<ApiLogOnResponseDTO> LogInAsync(string deviceId, string username, string password,
            CancellationToken cancellationToken);

        Task<bool> GetConnectionStatus();
    }
}
