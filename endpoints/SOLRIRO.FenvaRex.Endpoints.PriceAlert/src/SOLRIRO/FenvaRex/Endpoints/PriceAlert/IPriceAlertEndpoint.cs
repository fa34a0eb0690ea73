using System.Threading;
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.PriceAlert
{
    /// <summary>
    /// Price alerts of the logged in trading account: read all, create, update, delete.
    /// </summary>
    public interface IPriceAlertEndpoint
    {
        /// <summary>
        /// All alerts with the account's alert limits in Details.
        /// </summary>
        [Get("/tradingapi/pricealert")]
        Task<PriceAlertResponse> GetPriceAlertsAsync(CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Returns the id the server gave the new alert.
        /// </summary>
        [Post("/tradingapi/pricealert")]
        Task<ApiPriceAlertResponseDTO> CreatePriceAlert([Body] PriceAlertRequestDTO request, CancellationToken ct = default(CancellationToken));

        [Put("/tradingapi/pricealert")]
        Task UpdatePriceAlertsAsync([Body] PriceAlertRequestDTO request, CancellationToken ct = default(CancellationToken));

        [Delete("/tradingapi/pricealert/{alertId}")]
        Task DeletePriceAlert(int alertId, CancellationToken ct = default(CancellationToken));
    }
}
