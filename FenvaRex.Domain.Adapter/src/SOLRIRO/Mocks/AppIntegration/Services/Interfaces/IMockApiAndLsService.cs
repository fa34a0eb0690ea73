using System.Threading.Tasks;
using SOLRIRO.Mocks.DataProviders.Responses.Enums;

namespace SOLRIRO.Mocks.AppIntegration.Services.Interfaces
{
    /// <summary>
    /// The app's switch for working against a mock server instead of the live API and streaming
    /// server.
    /// </summary>
    public interface IMockApiAndLsService
    {
        /// <summary>
        /// None unless a developer turned mocking on.
        /// </summary>
        MockApiAndLsDataType MockDataType { get; }

        bool IsWorkingInMockMode();

        /// <summary>
        /// The mock streaming side; its broadcasts reach the mock server only in mock mode.
        /// </summary>
        IMockDraleliaService DraleliaService { get; }

        /// <summary>
        /// Whether the mock server answers.
        /// </summary>
        Task<bool> CheckReachability();
    }
}
