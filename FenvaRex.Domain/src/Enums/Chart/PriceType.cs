/*
 * Which price a chart plots; Mid is zero and so the default.
 */
namespace FenvaRex.Domain.Enums.Chart
{
    public enum PriceType
    {
        Mid,
        Bid,
        Ask
    }
}
