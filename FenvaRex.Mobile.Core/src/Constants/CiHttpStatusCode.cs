/*
 * Gives the 429 Too Many Requests status code a named value.
 */
namespace FenvaRex.Mobile.Core.Constants
{
    public enum CiHttpStatusCode
    {
        TooManyRequests = 429
    }
}
