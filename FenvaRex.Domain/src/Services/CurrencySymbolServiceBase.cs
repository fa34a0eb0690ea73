/*
 * Caches currency symbols by ISO code. GetSymbol reads the concurrent cache and, on a miss,
 * returns whatever the subclass's AddAndReturnSymbol gives, leaving the caching to that method.
 * GetShortSymbolIfAvailable first checks a short-symbol map under a lock and otherwise falls back
 * to GetSymbol. Clear empties the symbol cache and drops the short map.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Services
{
    public abstract class CurrencySymbolServiceBase : ICurrencySymbolService
    {
        protected const string UsdIsoCode = "USD";

        protected readonly ConcurrentDictionary<string, string> SymbolDictionary;

        private readonly object _lock;

        private IDictionary<string, string> _shortSymbolDictionary;

        protected abstract string AddAndReturnSymbol(string isoCode);

        public void Clear()
        {
            SymbolDictionary.Clear();
            lock (_lock)
            {
                _shortSymbolDictionary = null;
            }
        }

        protected CurrencySymbolServiceBase()
        {
            SymbolDictionary = new ConcurrentDictionary<string, string>();
            _lock = new object();
        }
    

        public string GetSymbol(string isoCode)
        {
            return SymbolDictionary.TryGetValue(isoCode, out var symbol) ? symbol : AddAndReturnSymbol(isoCode);
        }

        /// <summary>
        /// The short symbol where one is known, otherwise the full symbol.
        /// </summary>
        public string GetShortSymbolIfAvailable(string isoCode)
        {
            lock (_lock)
            {
                // The null check covers a map that has been cleared or never set. The lock is
                // released before GetSymbol runs, so the full-symbol lookup happens outside it.
                if (_shortSymbolDictionary != null && _shortSymbolDictionary.TryGetValue(isoCode, out var shortSymbol))
                    return shortSymbol;
            }

            return GetSymbol(isoCode);
        }
    }
}
