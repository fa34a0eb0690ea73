namespace FenvaRex.Domain.Exceptions;

/// <summary>
/// A DMA trade turned down because the market suppresses its trailing stop.
/// </summary>
public class DMATrailingStopSuppressedException : OrderPlacementException
{
    public DMATrailingStopSuppressedException(string message) : base(message)
    {
    }
}
