/*
 * Declares no members; HttpClientHandlerFactoryFactory.Create returns an implementation.
 */
namespace SOLRIRO.FenvaRex.Core.Factories.Interfaces
{
    public interface IHttpClientHandlerFactory
    {
    }
}
