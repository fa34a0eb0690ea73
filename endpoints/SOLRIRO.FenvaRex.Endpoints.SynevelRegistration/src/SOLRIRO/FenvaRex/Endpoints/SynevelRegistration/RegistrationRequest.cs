/*
 * The body of ISynevelRegistrationEndpoint.Register, with plain properties and no data-contract
 * attributes.
 */
namespace SOLRIRO.FenvaRex.Endpoints.SynevelRegistration
{
    public class RegistrationRequest
    {
        public string DeviceId { get; set; }

        public string Token { get; set; }

        public string Platform { get; set; }

        public string WelcomeMessage { get; set; }
    }
}
