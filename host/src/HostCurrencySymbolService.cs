using System.Globalization;
using System.Linq;
using FenvaRex.Domain.Services;

namespace FenvaRex.Host
{
    /// <summary>
    /// Currency symbols from .NET's region data, where the platform heads ask the device; a code no
    /// region uses stands for itself.
    /// </summary>
    public class HostCurrencySymbolService : CurrencySymbolServiceBase
    {
        protected override string AddAndReturnSymbol(string isoCode)
        {
            var symbol = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Select(culture => new RegionInfo(culture.Name))
                .FirstOrDefault(region => region.ISOCurrencySymbol == isoCode)?.CurrencySymbol ?? isoCode;
            SymbolDictionary.TryAdd(isoCode, symbol);
            return symbol;
        }
    }
}
