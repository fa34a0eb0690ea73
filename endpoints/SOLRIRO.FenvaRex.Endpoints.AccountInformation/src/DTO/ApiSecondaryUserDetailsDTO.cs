/*
 * A community action's second user, with the primary-user members unchanged.
 */
namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO
{
    public class ApiSecondaryUserDetailsDTO : ApiPrimaryUserDetailsDTO
    {
        public ApiSecondaryUserDetailsDTO()
        {
        }
    }
}
