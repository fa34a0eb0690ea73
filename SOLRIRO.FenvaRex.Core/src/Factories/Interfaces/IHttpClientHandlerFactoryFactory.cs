/*
 * Hides creation of an IHttpClientHandlerFactory behind one parameterless Create method.
 */
namespace SOLRIRO.FenvaRex.Core.Factories.Interfaces
{
    public interface IHttpClientHandlerFactoryFactory
    {
        IHttpClientHandlerFactory Create();
    }
}
