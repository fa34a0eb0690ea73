/*
 * Expiration properties typed by alert expiry, adding no members.
 */
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Interfaces.Validators
{
    public interface IPriceAlertExpirationProperties : IExpirationProperties<AlertExpiry>
    {

    }
}
