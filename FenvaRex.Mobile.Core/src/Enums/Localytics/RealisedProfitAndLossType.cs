/*
 * The two signs of a realised profit and loss; Negative is the zero default.
 */
namespace FenvaRex.Mobile.Core.Enums.Localytics
{
    public enum RealisedProfitAndLossType
    {
        Negative,
        Positive
    }
}
