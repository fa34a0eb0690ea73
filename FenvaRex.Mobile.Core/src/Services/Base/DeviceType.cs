/*
 * Two device form factors: Tablet is fixed at 1 and Phone follows as 2, so the default value 0
 * names neither.
 */
namespace FenvaRex.Mobile.Core.Services.Base
{
    public enum DeviceType
    {
        Tablet = 1,
        Phone
    }
}
