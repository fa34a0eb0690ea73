/*
 * Inputs a stop or limit check reads: the market, direction, guaranteed flag, knockout level,
 * optional order price and a ShouldValidate flag.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Interfaces.Validators
{
    public interface IStopLimitProperties
    {
        IMarket Market { get; }
        Direction Direction { get; }
        bool Guaranteed { get; }
        bool ShouldValidate { get; }
        decimal? KnockoutLevel { get; }
        decimal? OrderPrice { get; }
    }
}
