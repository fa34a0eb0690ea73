/*
 * Premium unit: multiple of quantity or percent of consideration; zero undefined.
 */
namespace FenvaRex.Domain.Enums
{
    public enum OrderPremiumUnits
    {
        Undefined = 0,
        MultipleOfQuantity = 1,
        PercentOfConsideration = 2
    }
}
