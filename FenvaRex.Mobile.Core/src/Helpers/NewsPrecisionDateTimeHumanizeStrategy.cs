/*
 * Humanizer precision strategy fixed at 0.6; the float literal widens to roughly 0.60000002.
 */
using Humanizer;

namespace FenvaRex.Mobile.Core.Helpers;

public class NewsPrecisionDateTimeHumanizeStrategy : PrecisionDateTimeHumanizeStrategy
{
    private const double Precision = .6f;

    public NewsPrecisionDateTimeHumanizeStrategy() : base(Precision)
    {
    }
}
