/*
 * Stop-limit properties marked as a take profit, adding no members.
 */
namespace FenvaRex.Domain.Interfaces.Validators
{
    public interface ITakeProfitProperties : IStopLimitProperties
    {

    }
}
