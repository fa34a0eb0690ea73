using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain
{
    public static class MarketDmaCfdExtensions
    {
        extension(IMarket market)
        {
            /// <summary>
            /// A DMA market is traded on the order book, any other plain market as a CFD; a knockout market is neither (none).
            /// </summary>
            public DmaCfdType? DmaCfd => market.IsKnockout ? null : market.IsDMA ? DmaCfdType.Dma : DmaCfdType.Cfd;
        }
    }
}
