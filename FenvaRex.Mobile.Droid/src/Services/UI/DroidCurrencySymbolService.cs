/*
 * Resolves currency symbols through Android ICU, with USD pinned to "$" whatever ICU would return
 * for it.
 */
using Android.Icu.Util;
using FenvaRex.Domain.Services;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Droid.Services.UI;

[SingleInstanceIoCRegistration(withProvidedInterface: false)]
public class DroidCurrencySymbolService : CurrencySymbolServiceBase
{
    private readonly Dictionary<string, string> _symbolOverrides = new Dictionary<string, string>
    {
        { "USD", "$" }
    };

    protected override string AddAndReturnSymbol(string isoCode)
    {
         // An override wins over ICU and is cached the same way.
         if (_symbolOverrides.TryGetValue(isoCode, out string? overrideSymbol))
         {
             // TryAdd leaves an existing entry for the code untouched.
             SymbolDictionary.TryAdd(isoCode, overrideSymbol);
             return overrideSymbol;
         }

         string symbol = Currency.GetInstance(isoCode).Symbol;
         SymbolDictionary.TryAdd(isoCode, symbol);
         return symbol;
     }
}
