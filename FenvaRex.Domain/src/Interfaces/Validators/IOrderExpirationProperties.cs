/*
 * Expiration properties typed by order applicability, adding no members.
 */
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Interfaces.Validators
{
    public interface IOrderExpirationProperties : IExpirationProperties<OrderApplicability>
    {

    }
}
