/*
 * Read-only flag reporting whether platform tips are switched on.
 */
namespace FenvaRex.Domain.Services.Interfaces;

public interface IPlatformTipsLogic
{
    bool AreTipsEnabled { get; }
}
