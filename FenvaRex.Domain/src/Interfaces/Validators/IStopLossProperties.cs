/*
 * Stop-limit properties marked as a stop loss, adding no members.
 */
namespace FenvaRex.Domain.Interfaces.Validators
{
    public interface IStopLossProperties : IStopLimitProperties
    {

    }
}
