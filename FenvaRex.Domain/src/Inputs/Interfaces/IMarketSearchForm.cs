/*
 * Holds a market search query plus flags that limit results by market kind.
 */
namespace FenvaRex.Domain.Inputs.Interfaces
{
    public interface IMarketSearchForm
    {
        string Query { get; }
        bool FilterBySpreads { get; }
        bool FilterByCFDS { get; }
        bool FilterByOptionsMarket { get; }
    }
}
