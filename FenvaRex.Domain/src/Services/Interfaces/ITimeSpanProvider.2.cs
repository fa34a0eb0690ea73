/*
 * Resolves each TimeSpanType key to a concrete TimeSpan duration.
 */
namespace FenvaRex.Domain.Services.Interfaces;

public interface ITimeSpanProvider
{
    TimeSpan GetTimeSpanFor(Enums.TimeSpanType timeSpanType);
}
