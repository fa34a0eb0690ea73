using System.Globalization;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    /// <summary>
    /// A CFD equity market's display settings: the culture its values are written in.
    /// </summary>
    public class CfdEquityMarketPropertiesPO : IMarketProperties
    {
        public CfdEquityMarketPropertiesPO(CultureInfo cultureInfoForLocalization)
        {
            CultureInfoForLocalization = cultureInfoForLocalization;
        }

        public CultureInfo CultureInfoForLocalization { get; }
    }
}
