/*
 * Gives access to the mock streaming server's public broadcast service.
 */
namespace SOLRIRO.Mocks.AppIntegration.Services.Interfaces
{
    public interface IMockDraleliaService
    {
        IMockLSPublicService GetLSPublicService();
    }
}
