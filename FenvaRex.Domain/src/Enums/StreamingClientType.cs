/*
 * Streaming client kind: G2 is zero and so the default, DMA 1.
 */
namespace FenvaRex.Domain.Enums
{
    public enum StreamingClientType
    {
        G2 = 0,
        DMA = 1,
    }
}
