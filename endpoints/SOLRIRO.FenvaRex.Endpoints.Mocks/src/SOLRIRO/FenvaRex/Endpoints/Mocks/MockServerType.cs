/*
 * The mock server kinds; a value fills the {serverType} segment of
 * IMockServerEndpoint.GetMockServerEndpoint.
 */
namespace SOLRIRO.FenvaRex.Endpoints.Mocks
{
    public enum MockServerType
    {
        IxServer
    }
}
