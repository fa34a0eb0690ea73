/*
 * Has the same screen name and client account id members as ApiFollowerDTO, adding none.
 */
namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO
{
    public class ApiFollowedDTO : ApiFollowerDTO
    {
        public ApiFollowedDTO()
        {
        }
    }
}
