/*
 * Builds an IRestClientFactory from zero or more request modifiers, or separately a managed client
 * factory.
 */
using SOLRIRO.FenvaRex.Core.Configs.Interfaces;
using SOLRIRO.FenvaRex.Core.RequestModifiers.Interfaces;

namespace SOLRIRO.FenvaRex.Core.Factories.Interfaces
{
    public interface IRestClientFactoryFactory
    {
        IRestClientFactory Create(params IHttpRequestModifier[] modifiers);

        IManagedClientFactory CreateManagedClientFactory();
    }
}
