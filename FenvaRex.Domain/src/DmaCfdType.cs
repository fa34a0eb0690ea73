namespace FenvaRex.Domain
{
    /// <summary>
    /// How a market is traded: on the exchange's order book (DMA) or as a contract for difference.
    /// </summary>
    public enum DmaCfdType
    {
        Dma,
        Cfd
    }
}
