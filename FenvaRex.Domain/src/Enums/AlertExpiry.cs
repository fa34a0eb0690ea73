/*
 * Alert lifetime: GTC, GTD or one shot, numbered from 1.
 */
namespace FenvaRex.Domain.Enums
{
    public enum AlertExpiry
    {
        GTC = 1,
        GTD = 2,
        OneShot = 3,
    }
}
