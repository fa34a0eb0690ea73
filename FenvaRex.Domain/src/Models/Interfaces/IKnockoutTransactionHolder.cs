/*
 * Exposes an optional knockout level, both as a raw decimal and formatted for display.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IKnockoutTransactionHolder
    {
        decimal? KnockoutLevel { get; }
        IFormattedDecimal KnockoutLevelFormatted { get; }
    }
}
