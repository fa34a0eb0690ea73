using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Converters
{
    /// <summary>
    /// Uses the same registration attribute as the currency converter, with the argument passed by
    /// position.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class PricePointsConverter : Interfaces.IPricePointsConverter
    {

    }
}
