/*
 * The body of both UpdateToken and Unregister: the device id and its token.
 */
namespace SOLRIRO.FenvaRex.Endpoints.SynevelRegistration
{
    public class RegistrationUpdateTokenRequest
    {
        public string DeviceId { get; set; }

        public string Token { get; set; }
    }
}
