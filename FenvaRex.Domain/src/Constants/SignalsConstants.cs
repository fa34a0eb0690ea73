/*
 * Default batch size of 20 for loading signals.
 */
namespace FenvaRex.Domain.Constants
{
    public static class SignalsConstants
    {
        public const int SignalsDefaultBatch = 20;
    }
}
