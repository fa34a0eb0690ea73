using SOLRIRO.FenvaRex.Core.Services.Interfaces;

namespace SOLRIRO.FenvaRex.Core.Mappers.DataTypes
{
    public static class CookieValueMappers
    {
        /// <summary>
        /// The authentication service the mappers read session data through.
        /// </summary>
        public static IAuthenticationService AuthenticationSessionServiceDataHolder { get; set; }
    }
}
