/*
 * Device kinds for registration; values start at 1, so 0 is unnamed.
 */
namespace SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.DTO
{
    public enum SynevelDeviceType
    {
        Tablet = 1,
        Phone = 2
    }
}
