using System;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces
{
    /// <summary>
    /// The chart panel of a market's details; its owner disposes it when the screen detaches.
    /// </summary>
    public interface IMarketDetailsChartPO : IDisposable
    {
    }
}
