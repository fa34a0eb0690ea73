using SOLRIRO.FenvaRex.Core.Factories.Interfaces;

namespace SOLRIRO.FenvaRex.Core.Factories
{
    /// <summary>
    /// Gives a new handler factory on each call.
    /// </summary>
    public class HttpClientHandlerFactoryFactory : IHttpClientHandlerFactoryFactory
    {
        public IHttpClientHandlerFactory Create() => new HttpClientHandlerFactory();
    }

    /// <summary>
    /// The handler factory; nothing asks it for a handler yet.
    /// </summary>
    public class HttpClientHandlerFactory : IHttpClientHandlerFactory
    {
    }
}
