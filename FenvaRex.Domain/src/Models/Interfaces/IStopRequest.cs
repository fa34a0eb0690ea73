/*
 * Declares a stop request: the shared stop-limit request members plus an optional trailing
 * distance.
 */
using FenvaRex.Domain.Models.Interfaces.Base;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IStopRequest : IStopLimitRequestBase
    {
        decimal? TrailingDistance { get; }
    }
}
