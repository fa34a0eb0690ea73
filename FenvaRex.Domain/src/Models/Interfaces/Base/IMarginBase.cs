/*
 * Declares no members, so implementing it adds nothing beyond the type itself.
 */
namespace FenvaRex.Domain.Models.Interfaces.Base
{
    public interface IMarginBase
    {

    }
}
