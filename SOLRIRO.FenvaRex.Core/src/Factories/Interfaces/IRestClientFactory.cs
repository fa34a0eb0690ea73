/*
 * Produces the authentication service that the REST authentication calls go through.
 */
using SOLRIRO.FenvaRex.Core.Services.Interfaces;

namespace SOLRIRO.FenvaRex.Core.Factories.Interfaces
{
    public interface IRestClientFactory
    {
        IAuthenticationService CreateForAuthenticationService();
    }
}
